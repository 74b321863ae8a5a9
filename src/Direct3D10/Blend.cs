/*
 * Wraps native blend state objects. StateObject is the shared device-child base for state
 * wrappers, and FindBlendState returns the wrapper already known for a native pointer, or else
 * creates one and registers it.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public class StateObject : DeviceChild
	{
		internal unsafe StateObject(ID3D10DeviceChild *pDeviceChild) : base(pDeviceChild)
		{
		}
	}

	public class BlendState : StateObject
	{
		internal unsafe BlendState(ID3D10BlendState *pBlendState) : base((ID3D10DeviceChild *)pBlendState)
		{
		}

		internal unsafe ID3D10BlendState *D3D10BlendState
		{
			get { return (ID3D10BlendState *)pUnknown; }
		}

		internal static unsafe BlendState FindBlendState(ID3D10BlendState *pBlendState)
		{
			BlendState newObject = (BlendState)FindWrapper((IUnknown *)pBlendState);

			if (newObject == null)
			{
				newObject = new BlendState(pBlendState);
				newObject.RegisterShadow();
			}

			return newObject;
		}
	}
}
