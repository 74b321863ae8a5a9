/*
 * Base wrapper for native objects that belong to a device. The owning device is read through the
 * DXGI device-subobject helper, and the watchdog is stored as private data on the native object
 * under the WatchDogGuid key. Dispose passes its flag to DirectXObject unchanged.
 */
using DirectX;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
	public class DeviceChild : DirectXObject, IDeviceSubObject
	{
		unsafe IDevice IDeviceSubObject.Device
		{
			get { return DeviceSubObject.GetDevice(pUnknown); }
		}

		internal unsafe DeviceChild(ID3D10DeviceChild *pDeviceChild) : base ((IUnknown *)pDeviceChild)
		{
		}

		/// <summary>
		/// Hands the watchdog to the native object, which holds it as private data.
		/// </summary>
		protected override unsafe void SetWatchDog(WatchDog *pDog)
		{
			_GUID name;
			CopyGuid(WatchDogGuid, &name);
			int hr = D3D10DeviceChild->SetPrivateDataInterface(&name, (IUnknown *)pDog);
			NativeMethods.CheckResult(hr);
		}

		protected unsafe ID3D10DeviceChild *D3D10DeviceChild
		{
			get { return (ID3D10DeviceChild *)pUnknown; }
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				base.Dispose(true);
			else
				base.Dispose(false);
		}
	}
}
