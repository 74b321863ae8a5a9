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
	}

	/// <summary>ID3DX10ThreadPump proxy handed to D3DX10: the vtable, then the pump it forwards to.</summary>
	public unsafe struct ThreadPumpProxy
	{
		public void** lpVtbl;
		public ID3DX10ThreadPump* pPump;
	}

	/// <summary>ID3DX10DataLoader proxy: vtable, loader, GC handle of the work item (bt).</summary>
	internal unsafe struct DataLoaderProxy
	{
		public void** lpVtbl;
		public ID3DX10DataLoader* pLoader;
		public bt handle;
	}

	/// <summary>ID3DX10DataProcessor proxy: vtable, processor, GC handle of the work item (bt).</summary>
	internal unsafe struct DataProcessorProxy
	{
		public void** lpVtbl;
		public ID3DX10DataProcessor* pProcessor;
		public bt handle;
	}
}
