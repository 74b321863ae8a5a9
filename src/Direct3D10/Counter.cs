/*
 * Holds small wrappers that each own one reference to a native multithread, debug or
 * switch-to-reference interface, plus an entry point to the descriptions of a device's counters.
 */
using System;

namespace DirectX.Direct3D10
{
	public class DeviceCounterInfo
	{
		protected Device device;

		public CounterInfoCollectionCustom DeviceDependent
		{
			get
			{
				// A new collection is built on every read. It keeps only the device, so nothing is
				// cached here.
				return new CounterInfoCollectionCustom(device);
			}
		}

		public CounterInfoCollectionStandard Standard
		{
			get
			{
				return new CounterInfoCollectionStandard(device);
			}
		}

		internal DeviceCounterInfo(Device device)
		{
			this.device = device;
		}
	}

	public partial class DeviceMultithread : IDisposable
	{
		protected unsafe ID3D10Multithread *pMultithread;

		internal unsafe DeviceMultithread(ID3D10Multithread *pMultithread)
		{
			this.pMultithread = pMultithread;
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (pMultithread != null)
			{
				((IUnknown *)pMultithread)->Release();
				// Nulling the pointer after Release makes a second Dispose skip the release, so
				// the one owned reference is released at most once.
				pMultithread = null;
			}
		}

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			// Dispose(true) does all the cleanup, so the finalizer pass is suppressed.
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	public partial class DeviceDebug : IDisposable
	{
		protected unsafe ID3D10Debug *pDebug;

		internal unsafe DeviceDebug(ID3D10Debug *pDebug)
		{
			this.pDebug = pDebug;
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (pDebug != null)
			{
				((IUnknown *)pDebug)->Release();
				pDebug = null;
			}
		}

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	public partial class DeviceSwitchToReference : IDisposable
	{
		protected unsafe ID3D10SwitchToRef *pSwitchToRef;

		internal unsafe DeviceSwitchToReference(ID3D10SwitchToRef *pSwitchToRef)
		{
			this.pSwitchToRef = pSwitchToRef;
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (pSwitchToRef != null)
			{
				((IUnknown *)pSwitchToRef)->Release();
				pSwitchToRef = null;
			}
		}

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
