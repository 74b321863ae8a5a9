/*
 * Wraps native counters and depth-stencil state objects, and describes a device's counters.
 * Counter descriptions come in two collections: a standard one indexed by CounterType and a
 * device-dependent one indexed from zero. Each collection keeps only the device and turns an index
 * into a counter id for a CounterInfo. DepthStencilOperations converts to and from the native
 * stencil-operation description field by field.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	/// <summary>
	/// Represents a counter.
	/// </summary>
	public class Counter : Asynchronous
	{
		internal unsafe Counter(ID3D10Counter *pCounter) : base ((ID3D10Asynchronous *)pCounter)
		{
		}

		protected unsafe ID3D10Counter *D3D10Counter
		{
			get { return (ID3D10Counter *)pUnknown; }
		}

		protected static unsafe Counter FindCounter(ID3D10Counter *pCounter)
		{
			// Reuses the wrapper found for the pointer, or else creates and registers one.
			Counter newObject = (Counter)FindWrapper((IUnknown *)pCounter);
			if (newObject == null)
			{
				newObject = new Counter(pCounter);
				newObject.RegisterShadow();
			}

			return newObject;
		}
	}

	public class CounterInfo
	{
		protected Device device;
		protected int counter;

		internal CounterInfo(Device device, int counter)
		{
			this.device = device;
			this.counter = counter;
		}
	}

	public abstract class CounterInfoCollection
	{
		protected Device device;

		internal CounterInfoCollection(Device device)
		{
			this.device = device;
		}

		public abstract int Count
		{
			get;
		}
	}

	public partial class CounterInfoCollectionCustom : CounterInfoCollection
	{
		internal CounterInfoCollectionCustom(Device device) : base(device)
		{
		}

		/// <summary>
		/// The number of device-dependent counters the device has.
		/// </summary>
		public override unsafe int Count
		{
			get
			{
				D3D10_COUNTER_INFO info;
				device.D3D10Device->CheckCounterInfo(&info);
				// Device-dependent ids start at 0x40000000 and the native info reports the last
				// one, so the count is last minus first plus one. A last id of 0x40000002 gives 3,
				// and a last id of 0 means the device has none.
				return info.LastDeviceDependentCounter == 0 ? 0 : info.LastDeviceDependentCounter - 0x40000000 + 1;
			}
		}

		public CounterInfo this[int index]
		{
			// Index 0 maps to id 0x40000000, so index 2 gives 0x40000002.
			get { return new CounterInfo(device, index + 0x40000000); }
		}
	}

	public partial class CounterInfoCollectionStandard : CounterInfoCollection
	{
		internal CounterInfoCollectionStandard(Device device) : base(device)
		{
		}

		public override int Count
		{
			// A fixed count; the device is not asked.
			get { return 18; }
		}

		public CounterInfo this[CounterType index]
		{
			// The CounterType value is used directly as the counter id.
			get { return new CounterInfo(device, (int)index); }
		}
	}

	public struct DepthStencilOperations
	{
		StencilOperation stencilFailOp;
		StencilOperation stencilDepthFailOp;
		StencilOperation stencilPassOp;
		ComparisonFunction stencilFunc;

		internal unsafe DepthStencilOperations(D3D10_DEPTH_STENCILOP_DESC *desc)
		{
			// The casts map by numeric value, so each managed member stands for the native member
			// with the same number.
			stencilFailOp = (StencilOperation)desc->StencilFailOp;
			stencilDepthFailOp = (StencilOperation)desc->StencilDepthFailOp;
			stencilPassOp = (StencilOperation)desc->StencilPassOp;
			stencilFunc = (ComparisonFunction)desc->StencilFunc;
		}

		public DepthStencilOperations(StencilOperation stencilFailOp, StencilOperation stencilDepthFailOp,
			StencilOperation stencilPassOp, ComparisonFunction stencilFunc)
		{
			this.stencilFailOp = stencilFailOp;
			this.stencilDepthFailOp = stencilDepthFailOp;
			this.stencilPassOp = stencilPassOp;
			this.stencilFunc = stencilFunc;
		}

		public StencilOperation FailOperation
		{
			get { return stencilFailOp; }
		}

		public StencilOperation DepthFailOperation
		{
			get { return stencilDepthFailOp; }
		}

		public StencilOperation PassOperation
		{
			get { return stencilPassOp; }
		}

		public ComparisonFunction Function
		{
			get { return stencilFunc; }
		}

		internal unsafe void Fill(D3D10_DEPTH_STENCILOP_DESC *desc)
		{
			// This is the reverse of the pointer constructor: a value read from a description
			// fills an equal description back.
			desc->StencilFailOp = (D3D10_STENCIL_OP)stencilFailOp;
			desc->StencilDepthFailOp = (D3D10_STENCIL_OP)stencilDepthFailOp;
			desc->StencilPassOp = (D3D10_STENCIL_OP)stencilPassOp;
			desc->StencilFunc = (D3D10_COMPARISON_FUNC)stencilFunc;
		}
	}


	public class DepthStencilState : StateObject
	{
		internal unsafe DepthStencilState(ID3D10DepthStencilState *pDepthStencilState) : base((ID3D10DeviceChild *)pDepthStencilState)
		{
		}

		internal unsafe ID3D10DepthStencilState *D3D10DepthStencilState
		{
			get { return (ID3D10DepthStencilState *)pUnknown; }
		}

		internal static unsafe DepthStencilState FindDepthStencilState(ID3D10DepthStencilState *pDepthStencilState)
		{
			// Reuses the wrapper found for the pointer, or else creates and registers one.
			DepthStencilState newObject = (DepthStencilState)FindWrapper((IUnknown *)pDepthStencilState);

			if (newObject == null)
			{
				newObject = new DepthStencilState(pDepthStencilState);
				newObject.RegisterShadow();
			}

			return newObject;
		}
	}
}
