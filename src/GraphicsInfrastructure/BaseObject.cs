using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	public abstract unsafe class BaseObject : DirectXObject, IBaseObject
	{
		internal BaseObject(IDXGIObject* pObj) : base((IUnknown*)pObj)
		{
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( 
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Hands the watchdog to the native object, which holds it as private data.
		/// </summary>
		protected override void SetWatchDog(WatchDog* pDog)
		{
			_GUID name;
			CopyGuid(WatchDogGuid, &name);
			// The native object stores the watchdog as private data under WatchDogGuid. A failure
			// throws through CheckResult.
			int hr = DXGIObject->SetPrivateDataInterface(&name, (IUnknown*)pDog);
			NativeMethods.CheckResult(hr);
		}
		protected IDXGIObject* DXGIObject
		{
			get
			{
				return (IDXGIObject*)pUnknown;
			}
		}
	}
}
