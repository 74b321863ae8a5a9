/*
 * Holds the abstract resource wrapper and the untyped buffer. Resource answers DXGI resource
 * queries by passing its native pointer to the GraphicsInfrastructure.Resource helpers, and leaves
 * mapping and shape to subclasses. It also gives subclasses shared pieces: pinning a managed array
 * for a subresource update, turning a thread pump into a native proxy, and splitting a map mode
 * into the native map type and flags. The bounding box and sphere only store what they are given.
 */
using System;
using System.Runtime.InteropServices;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
	/// <summary>
	/// Represents the boundaries of an axis-aligned bounding box.
	/// </summary>
	public class BoundingBox
	{
		protected Float3 boxMin;
		protected Float3 boxMax;

		public BoundingBox(Float3 min, Float3 max)
		{
			boxMin = min;
			boxMax = max;
		}
	}

	/// <summary>
	/// Represents a bounding sphere.
	/// </summary>
	public class BoundingSphere
	{
		protected Float3 center;
		protected float	radius;

		public BoundingSphere(Float3 center, float radius)
		{
			this.center = center;
			this.radius = radius;
		}
	}

	public abstract partial class Resource : DeviceChild, IResource, IMapableResource
	{
		#region IResource Members

		public abstract Usage Usage
		{
			get;
		}

		public abstract BindFlags BindFlags
		{
			get;
		}

		public abstract CPUAccessFlags CPUAccessFlags
		{
			get;
		}

		public abstract ResourceMiscFlags MiscellaneousFlags
		{
			get;
		}

		public virtual unsafe ShareHandle SharedHandle
		{
			get	{ return DirectX.GraphicsInfrastructure.Resource.GetSharedHandle(pUnknown); }
		}

		unsafe DirectX.GraphicsInfrastructure.Usage DirectX.GraphicsInfrastructure.IResource.Usage
		{
			get { return DirectX.GraphicsInfrastructure.Resource.GetUsage(pUnknown); }
		}

		public virtual unsafe Residency Residency
		{
			get { return DirectX.GraphicsInfrastructure.Resource.GetResidency(pUnknown); }
		}

		#endregion

		#region IMapableResource Members

		public abstract void Map(MappedResource mapped, int subresource, ResourceMapMode mode);

		public abstract void Unmap(MappedResource mapped);

		public abstract int Rank
		{
			get;
		}

		public abstract int GetLength(int diemension);
		#endregion

		public void UpdateSubresource(int destinationSubresource, Box destinationBox, Array sourceData, int sourceRowPitch, int sourceDepthPitch)
		{
			// Pinning keeps the garbage collector from moving the array while the native update
			// reads from its address. The handle is freed in the finally block even if the update
			// throws.
			GCHandle hold = GCHandle.Alloc(sourceData, GCHandleType.Pinned);
			try
			{
				IntPtr DataIntPtr = Marshal.UnsafeAddrOfPinnedArrayElement(sourceData, 0);
				// Passes to the pointer-taking overload with the pitches unchanged.
				UpdateSubresource(destinationSubresource, destinationBox, DataIntPtr, sourceRowPitch, sourceDepthPitch);
			}
			finally
			{
				hold.Free();
			}
		}

		internal unsafe Resource() : base(null)
		{
		}

		internal unsafe Resource(ID3D10Resource *pResource) : base((ID3D10DeviceChild *)pResource)
		{
		}

		internal unsafe ID3D10Resource *D3D10Resource
		{
			get { return (ID3D10Resource *)pUnknown; }
		}

		internal unsafe ID3DX10ThreadPump *GetPump(ThreadPump pump)
		{
			// A null pump gives a null native pointer instead of a proxy.
			if (pump == null)
				return null;

			// The proxy is built around this resource, wrapped in a DirectXObjectThreadPump.
			return pump.GetProxy(new DirectXObjectThreadPump(this));
		}

		/// <summary>
		/// Results go out through the two pointers. The low four bits of mode become the native map
		/// type. Higher bits reach the flag word only through the DoNotWait test, and without
		/// DoNotWait the flags are 0.
		/// </summary>
		protected static unsafe void ConvertMode(ResourceMapMode mode, D3D10_MAP *rMap, uint *rFlags)
		{
			// Get the mode portion and cast into map for pass through.
			*rMap = (D3D10_MAP)((int)mode & 15);

			// Determine the flags piece.  If the bit is being used, turn on the D3D eqivilant.
			*rFlags = (((mode & ResourceMapMode.DoNotWait) == ResourceMapMode.DoNotWait) ? 0x100000u : 0u);
		}
	}

	public partial class Buffer : Resource
	{
		internal unsafe Buffer(ID3D10Buffer *pBuffer) : base ((ID3D10Resource *)pBuffer)
		{
		}

		internal Buffer()
		{
		}

		public virtual int Stride
		{
			// The untyped buffer has no element size, so this throws. Buffer<DataType> overrides
			// it with its marshaled element size.
			get { throw new System.Exception(); }
		}

		public virtual Type Type
		{
			get { return typeof(void); }
		}

		public override int Rank
		{
			get { return 1; }
		}

		internal unsafe ID3D10Buffer *D3D10Buffer
		{
			get { return (ID3D10Buffer *)pUnknown; }
		}

		internal static unsafe Buffer FindBuffer(ID3D10Buffer *pBuffer)
		{
			// A null native buffer gives a null wrapper before any lookup is done.
			if(pBuffer == null)
				return null;

			Buffer newObject = (Buffer)FindWrapper((IUnknown *)pBuffer);

			if (newObject == null)
			{
				newObject = new Buffer(pBuffer);
				newObject.RegisterShadow();
			}

			return newObject;
		}
	}
}
