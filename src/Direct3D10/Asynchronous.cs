/*
 * Wraps a native asynchronous query or counter and reads its result into a managed value type
 * through a temporary unmanaged buffer sized from that type's marshaled layout. FindAsynchronous
 * reuses the wrapper that FindWrapper returns for a native pointer, and only otherwise creates and
 * registers one.
 */
using System;
using DirectX;
using DirectX.GraphicsInfrastructure;
using System.Diagnostics.CodeAnalysis;

namespace DirectX.Direct3D10
{
	public partial class Asynchronous : DeviceChild
	{
		public object GetData(System.Type type)
		{
			return GetData(type, AsyncGetDataFlags.None);
		}

		/// <summary>
		/// Gets the data of the query or counter as an instance of the given value type, or null while it is not yet available.
		/// </summary>
		public unsafe object GetData(System.Type type, AsyncGetDataFlags flags)
		{
			// The buffer size is the type's marshaled size, so the type must be one that
			// Marshal.SizeOf accepts.
			int size = System.Runtime.InteropServices.Marshal.SizeOf(type);
			IntPtr data = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
			try
			{
				int hr = D3D10Asynchronous->GetData(data.ToPointer(), (uint)size, (uint)flags);
				// A result of 1 is the native "not ready yet" success code. It is tested before
				// CheckResult so that it returns null instead of going through the error check.
				if (hr == 1)
					return null;
				NativeMethods.CheckResult(hr);
				// The data is copied into a boxed instance before the finally block frees the
				// buffer.
				return System.Runtime.InteropServices.Marshal.PtrToStructure(data, type);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(data);
			}
		}

		internal unsafe Asynchronous(ID3D10Asynchronous *pAsynchronous) : base ((ID3D10DeviceChild *)pAsynchronous)
		{
		}

		protected unsafe ID3D10Asynchronous *D3D10Asynchronous
		{
			get { return (ID3D10Asynchronous *)pUnknown; }
		}

		protected static unsafe Asynchronous FindAsynchronous(ID3D10Asynchronous *pAsynchronous)
		{
			Asynchronous newObject = (Asynchronous)FindWrapper((IUnknown *)pAsynchronous);

			if (newObject == null)
			{
				newObject = new Asynchronous(pAsynchronous);
				newObject.RegisterShadow();
			}

			return newObject;
		}
	}
}
