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

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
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

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
