// IUnknown, the base of every native COM interface the wrappers hold. It lives in
// DirectX.GraphicsInfrastructure, where ThreadPump.cs names it; the alias lets NativeMethods and
// the other namespaces name it bare.
global using IUnknown = DirectX.GraphicsInfrastructure.IUnknown;

using System.Runtime.CompilerServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary>Native IUnknown: the vtable pointer, then slots 0..2.</summary>
	public unsafe struct IUnknown
	{
		/// <summary>
		/// Must stay the first and only field. The native object's memory starts with its vtable
		/// pointer.
		/// </summary>
		public void** lpVtbl;

		public int QueryInterface(_GUID* riid, void** ppvObject)
		{
			// Passes this struct's own address as the COM this pointer. Call it only on an
			// IUnknown reached through a native pointer, never on a copy.
			return ((delegate* unmanaged<void*, _GUID*, void**, int>)lpVtbl[0])(Unsafe.AsPointer(ref this), riid, ppvObject);
		}

		public uint AddRef()
		{
			return ((delegate* unmanaged<void*, uint>)lpVtbl[1])(Unsafe.AsPointer(ref this));
		}

		public uint Release()
		{
			return ((delegate* unmanaged<void*, uint>)lpVtbl[2])(Unsafe.AsPointer(ref this));
		}
	}
}
