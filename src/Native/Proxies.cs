// Native blocks the library itself implements for the D3DX10 runtime to call back:
// the ID3D10Include handler and the thread-pump proxies.
namespace DirectX.Direct3D10
{
	/// <summary>A work item the thread pump reports back to.</summary>
	internal unsafe interface IThreadPumpObject
	{
		void EndLoad(int hr);
		void EndDecompress(int hr);
		void EndProcess(int hr);
		void EndCreateDeviceObject(int hr, void* pObject);
	}

	/// <summary>ID3D10Include implemented by the library: the vtable (Open, Close).</summary>
	internal unsafe struct IncludeHandler
	{
		public void** lpVtbl;

		private static void** vtable;

		// A new handler block (NativeMethods.@new, freed with NativeMethods.delete) pointing at the shared vtable.
		public static IncludeHandler* Create()
		{
			// Built once and shared by every handler. The table is not freed here, and handlers
			// hold only a pointer to it.
			if (vtable == null)
			{
				void** table = (void**)System.Runtime.InteropServices.Marshal.AllocHGlobal(2 * sizeof(void*)).ToPointer();
				// Slot order is Open, then Close, the order in which ID3D10Include declares them.
				table[0] = (delegate* unmanaged<IncludeHandler*, int, sbyte*, void*, void**, uint*, int>)&Open;
				table[1] = (delegate* unmanaged<IncludeHandler*, void*, int>)&Close;
				vtable = table;
			}
			IncludeHandler* pHandler = (IncludeHandler*)NativeMethods.@new((uint)sizeof(IncludeHandler));
			pHandler->lpVtbl = vtable;
			return pHandler;
		}

		// ID3D10Include::Open: the stream the delegate opens, copied into a block Close frees.
		[System.Runtime.InteropServices.UnmanagedCallersOnly]
		private static int Open(IncludeHandler* pThis, int includeType, sbyte* pFileName, void* pParentData, void** ppData, uint* pBytes)
		{
			try
			{
				string name = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(new System.IntPtr(pFileName));
				System.IO.Stream stream = ShaderInclude.Open(new System.IntPtr(pThis), (IncludeType)includeType, name);
				// A null stream is reported as a failure HRESULT, so the compiler sees a failed
				// include rather than an empty file.
				if (stream == null)
					return unchecked((int)0x80004005);
				byte[] data;
				using (stream)
				using (System.IO.MemoryStream memory = new System.IO.MemoryStream())
				{
					stream.CopyTo(memory);
					data = memory.ToArray();
				}
				// Allocated with @new because Close passes this block to NativeMethods.delete. The
				// two must stay paired.
				byte* pData = (byte*)NativeMethods.@new((uint)data.Length);
				System.Runtime.InteropServices.Marshal.Copy(data, 0, new System.IntPtr(pData), data.Length);
				*ppData = pData;
				*pBytes = (uint)data.Length;
				return 0;
			}
			catch (System.Exception)
			{
				return unchecked((int)0x80004005);
			}
		}

		// ID3D10Include::Close.
		[System.Runtime.InteropServices.UnmanagedCallersOnly]
		private static int Close(IncludeHandler* pThis, void* pData)
		{
			return NativeMethods.IncludeHandlerClose(pThis, pData);
		}
	}

	/// <summary>ID3DX10ThreadPump proxy handed to D3DX10: the vtable, then the pump it forwards to.</summary>
	public unsafe struct ThreadPumpProxy
	{
		public void** lpVtbl;
		public ID3DX10ThreadPump* pPump;
	}

	/// <summary>ID3DX10DataLoader proxy: vtable, loader, GC handle of the work item.</summary>
	internal unsafe struct DataLoaderProxy
	{
		public void** lpVtbl;
		public ID3DX10DataLoader* pLoader;
		/// <summary>
		/// NativeMethods reads this field at byte offset 8 of the block, after the two pointers.
		/// Keep the field order.
		/// </summary>
		public ThreadPumpObjectHandle handle;
	}

	/// <summary>ID3DX10DataProcessor proxy: vtable, processor, GC handle of the work item.</summary>
	internal unsafe struct DataProcessorProxy
	{
		public void** lpVtbl;
		public ID3DX10DataProcessor* pProcessor;
		public ThreadPumpObjectHandle handle;
	}
}
