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

		internal unsafe Asynchronous(ID3D10Asynchronous *pAsynchronous) : base ((ID3D10DeviceChild *)pAsynchronous)
		{
		}

		protected unsafe ID3D10Asynchronous *D3D10Asynchronous
		{
			get { return (ID3D10Asynchronous *)pUnknown; }
		}

		protected static unsafe Asynchronous FindAsynchronous(ID3D10Asynchronous *pDevice)
		{
			Asynchronous newObject = (Asynchronous)FindWrapper((IUnknown *)pDevice);

			if (newObject == null)
			{
				newObject = new Asynchronous(pDevice);
				newObject.RegisterShadow();
			}

			return newObject;
		}
	}
}
