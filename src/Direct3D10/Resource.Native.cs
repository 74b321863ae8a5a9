/*
 * Wraps the native Direct3D 10 resource and buffer calls. A subresource update fetches the owning
 * device, calls it and releases it again. Buffer creation can pin a managed array as initial data
 * and derive the byte size from it. Every Buffer property re-reads the native description, and
 * mapping sizes the returned region from the byte width.
 */
using System;
using System.Runtime.InteropServices;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10
{
	public abstract partial class Resource
	{
		/// <summary>
		/// Gets or sets the priority for evicting the resource from video memory.
		/// </summary>
		public virtual unsafe int EvictionPriority
		{
			// The native priority is unsigned, so the value is cast between int and uint in both
			// directions with no range check.
			get { return (int)D3D10Resource->GetEvictionPriority(); }
			set { D3D10Resource->SetEvictionPriority((uint)value); }
		}

		/// <summary>
		/// Copies data from memory into a subresource; an empty box stands for the whole subresource.
		/// </summary>
		public unsafe void UpdateSubresource(int destinationSubresource, Box destinationBox, IntPtr sourceData, int sourceRowPitch, int sourceDepthPitch)
		{
			// Reinterprets the managed Box in place as a D3D10_BOX, so the two structs must keep
			// the same field layout and order.
			D3D10_BOX *pBox = (D3D10_BOX *)&destinationBox;
			// A box that is empty on all three axes, such as the all-default Box, is replaced by a
			// null box pointer, which the native call reads as the whole subresource.
			if (pBox->left == pBox->right && pBox->top == pBox->bottom && pBox->front == pBox->back)
				pBox = null;
			ID3D10Device *pDevice = null;
			// GetDevice hands back a counted reference, which the Release after the update gives
			// back.
			D3D10DeviceChild->GetDevice(&pDevice);
			pDevice->UpdateSubresource(D3D10Resource, (uint)destinationSubresource, pBox, sourceData.ToPointer(), (uint)sourceRowPitch, (uint)sourceDepthPitch);
			((IUnknown *)pDevice)->Release();
		}
	}

	public partial class Buffer
	{
		/// <summary>
		/// Creates a buffer of the given size in bytes.
		/// </summary>
		internal Buffer(Device device, int size, Usage usage, BindFlags bindFlags, CPUAccessFlags cpuAccessFlags, ResourceMiscFlags miscFlags)
		{
			// A null data array means no initial contents, so size must be the real byte width
			// here.
			CreateInternal(device, size, usage, bindFlags, cpuAccessFlags, miscFlags, null);
		}

		/// <summary>
		/// Creates the native buffer: of the given size, or (size 0) of the size of data, filled with it.
		/// </summary>
		internal unsafe void CreateInternal(Device device, int size, Usage usage, BindFlags bindFlags, CPUAccessFlags cpuAccessFlags, ResourceMiscFlags miscFlags, Array data)
		{
			GCHandle hold = new GCHandle();
			D3D10_SUBRESOURCE_DATA initial = new D3D10_SUBRESOURCE_DATA();
			if (data != null)
			{
				// Byte size of the array is element count times marshaled element size; for
				// example 16 floats give 16 * 4 = 64 bytes.
				int dataSize = data.Length * Marshal.SizeOf(data.GetType().GetElementType());
				// A size of 0 takes the data's own size; a nonzero size is passed on unchanged
				// even when it differs from the data size.
				if (size == 0)
					size = dataSize;
				// Pinning keeps the array from being moved by the garbage collector while
				// CreateBuffer reads it through pSysMem.
				hold = GCHandle.Alloc(data, GCHandleType.Pinned);
				initial.pSysMem = Marshal.UnsafeAddrOfPinnedArrayElement(data, 0).ToPointer();
				initial.SysMemPitch = (uint)dataSize;
			}
			try
			{
				D3D10_BUFFER_DESC desc;
				desc.ByteWidth = (uint)size;
				desc.Usage = (D3D10_USAGE)usage;
				desc.BindFlags = (uint)bindFlags;
				desc.CPUAccessFlags = (uint)cpuAccessFlags;
				desc.MiscFlags = (uint)miscFlags;
				ID3D10Buffer *pBuffer = null;
				// The initial-data struct is only passed when an array was given, otherwise the
				// native call gets null.
				int hr = device.D3D10Device->CreateBuffer(&desc, (data != null) ? &initial : null, &pBuffer);
				NativeMethods.CheckResult(hr);
				// The pointer is stored only after the result has gone through CheckResult, and
				// only then is RegisterShadow called.
				pUnknown = (IUnknown *)pBuffer;
				RegisterShadow();
			}
			finally
			{
				// Runs on success and on failure, so the pin never outlives the CreateBuffer call;
				// with no data the handle was never allocated.
				if (hold.IsAllocated)
					hold.Free();
			}
		}

		/// <summary>
		/// Each read calls GetDesc again, so every property below makes a fresh native call rather
		/// than using a cached copy.
		/// </summary>
		private unsafe D3D10_BUFFER_DESC Desc
		{
			get
			{
				D3D10_BUFFER_DESC desc;
				D3D10Buffer->GetDesc(&desc);
				return desc;
			}
		}

		public override Usage Usage
		{
			get { return (Usage)Desc.Usage; }
		}

		public override BindFlags BindFlags
		{
			get { return (BindFlags)Desc.BindFlags; }
		}

		public override CPUAccessFlags CPUAccessFlags
		{
			get { return (CPUAccessFlags)Desc.CPUAccessFlags; }
		}

		public override ResourceMiscFlags MiscellaneousFlags
		{
			get { return (ResourceMiscFlags)Desc.MiscFlags; }
		}

		/// <summary>
		/// The length of the buffer in bytes (dimension 0).
		/// </summary>
		public override int GetLength(int diemension)
		{
			// A buffer has only dimension 0; any other index throws.
			if (diemension != 0)
				throw new ArgumentOutOfRangeException("diemension");
			return (int)Desc.ByteWidth;
		}

		public override unsafe void Map(MappedResource mapped, int subresource, ResourceMapMode mode)
		{
			D3D10_MAP map;
			uint flags;
			void *pData = null;
			// ConvertMode turns the managed map mode into the native map type and flags before Map
			// is called.
			ConvertMode(mode, &map, &flags);
			int hr = D3D10Buffer->Map(map, flags, &pData);
			NativeMethods.CheckResult(hr);
			int size = (int)Desc.ByteWidth;
			// The whole byte width is passed for both size arguments, because a buffer is one flat
			// run of bytes.
			mapped.Init(new IntPtr(pData), size, size);
		}

		public override unsafe void Unmap(MappedResource mapped)
		{
			// The native unmap comes first, then the managed wrapper drops its pointer.
			D3D10Buffer->Unmap();
			mapped.Reset();
		}
	}
}
