/*
 * Exercises a Direct3D 10 device built on the factory's first adapter. The tests cover its
 * capability queries, the slots of the input assembler, shader stages and stream output, buffer
 * descriptions, CPU mapping and GPU-side updates. xUnit makes a fresh instance for each test, so
 * every test gets its own factory and device, and Dispose tears them down afterwards. Buffers are
 * made in using blocks, then bound or read back through the same device, and released before
 * Dispose runs. The last test calls the native device through its vtable so it can copy a buffer
 * where the CPU can read it.
 */
using System;
using DirectX.Direct3D10;
using DirectX.Direct3D10.Generic;
using DirectX.Generic;
using DirectX.GraphicsInfrastructure;
using Xunit;
using Buffer = DirectX.Direct3D10.Buffer;
using Device = DirectX.Direct3D10.Device;
using Format = DirectX.GraphicsInfrastructure.Format;
using Usage = DirectX.Direct3D10.Usage;

namespace DirectX.Tests
{
	// The Direct3D 10 device, its pipeline bindings and buffers.
	public class DeviceTests : IDisposable
	{
		/// <summary>
		/// The field initializer runs before the constructor body, so the factory already exists
		/// when the constructor reads its adapter list.
		/// </summary>
		readonly Factory factory = new Factory();
		readonly Device device;

		public DeviceTests()
		{
			// Takes the first adapter; GraphicsInfrastructureTests shows the factory lists exactly
			// one.
			device = new Device(factory.Adapters[0]);
		}

		public void Dispose()
		{
			// Clears the bindings a test left behind before the device is released; the tests
			// below show this nulls vertex-buffer and constant-buffer slots. The factory goes last
			// because the device was made from one of its adapters.
			device.UnsetAllDeviceObjects();
			device.Dispose();
			factory.Dispose();
		}

		/// <summary>
		/// Four floats with default usage and no CPU access make a 16-byte buffer that only the GPU
		/// touches; callers choose only the bind flags.
		/// </summary>
		Buffer<float> NewBuffer(BindFlags bind)
		{
			return new Buffer<float>(device, 4, Usage.Default, bind, CPUAccessFlags.None, ResourceMiscFlags.None);
		}

		[Fact]
		public void DeviceAnswersForItsAdapterAndCapabilities()
		{
			// The device hands back the very Adapter object it was created from, not a new
			// wrapper.
			Assert.Same(factory.Adapters[0], device.Adapter);
			device.GPUThreadPriority = 3;
			Assert.Equal(3, device.GPUThreadPriority);
			// Priority 3 is stored and read back, while 8 is refused with ArgumentException.
			Assert.Throws<ArgumentException>(() => device.GPUThreadPriority = 8);
			Assert.Equal(10, device.DriverLevel);

			// Enumerating FormatSupport yields 89 entries, and its indexer takes a Format cast to
			// int.
			int count = 0;
			foreach (FormatSupports support in device.FormatSupport)
				count++;
			Assert.Equal(89, count);
			FormatSupports texture = device.FormatSupport[(int)Format.R8G8B8A8UnsignedNormalized];
			Assert.True((texture & FormatSupports.Texture2D) != 0);
			// Format.Unknown has an entry too, with no support bits set.
			Assert.Equal(FormatSupports.None, device.FormatSupport[(int)Format.Unknown]);

			// Each format maps to its own list of multisample qualities; this 8-bit RGBA format
			// has 32 of them.
			Assert.Equal(32, device.MultisampleQualities[Format.R8G8B8A8UnsignedNormalized].Count);
			Assert.Equal(18, device.CounterInfos.Standard.Count);
			Assert.Equal(3, device.CounterInfos.DeviceDependent.Count);

			using (Buffer<float> buffer = NewBuffer(BindFlags.VertexBuffer))
			{
				// A freshly made default buffer reports full residency, both through the device
				// query and through its own property.
				Assert.Equal(Residency.FullyResident, device.QueryResourceResidency(buffer));
				Assert.Equal(Residency.FullyResident, buffer.Residency);
			}
		}

		[Fact]
		public void VertexBuffersKeepBufferStrideAndOffset()
		{
			// Float4 is four 4-byte floats, so the buffer's stride is 16.
			using (Buffer<Float4> buffer = new Buffer<Float4>(device, 4, Usage.Default, BindFlags.VertexBuffer, CPUAccessFlags.None, ResourceMiscFlags.None))
			{
				// Binds slot 2 at a byte offset of 32; no stride is passed, because it comes from
				// the buffer's element type.
				device.InputAssembler.VertexBuffers[2].Set(buffer, 32);
				int offset;
				// Get returns the same buffer instance and gives the offset through the out
				// parameter.
				Assert.Same(buffer, device.InputAssembler.VertexBuffers[2].Get(out offset));
				Assert.Equal(32, offset);
				int stride;
				// The two-out overload also yields the stride, sizeof(Float4) = 16.
				device.InputAssembler.VertexBuffers[2].Get(out stride, out offset);
				Assert.Equal(16, stride);
				// Without an offset argument, slot 3 binds at offset zero; slot 0 was never set,
				// so it stays null.
				device.InputAssembler.VertexBuffers[3].Set(buffer);
				Assert.Same(buffer, device.InputAssembler.VertexBuffers[3].Buffer);
				Assert.Null(device.InputAssembler.VertexBuffers[0].Buffer);

				device.UnsetAllDeviceObjects();
				Assert.Null(device.InputAssembler.VertexBuffers[2].Buffer);
			}
		}

		[Fact]
		public void EachStageKeepsItsOwnConstantBuffers()
		{
			using (Buffer<float> a = NewBuffer(BindFlags.ConstantBuffer))
			using (Buffer<float> b = NewBuffer(BindFlags.ConstantBuffer))
			{
				// Three stages of one device, each holding its own constant-buffer array.
				ShaderStage[] stages = { device.VertexShader, device.PixelShader, device.GeometryShader };
				// Slot 1 gets a in the vertex stage and b in the pixel stage; the geometry stage's
				// slot 1 stays null, which shows the stages share no slots.
				stages[0].Constants[1] = a;
				stages[1].Constants[1] = b;
				Assert.Same(a, stages[0].Constants[1]);
				Assert.Same(b, stages[1].Constants[1]);
				Assert.Null(stages[2].Constants[1]);
				stages[2].Constants[0] = a;
				Assert.Same(a, stages[2].Constants[0]);
				// The last valid index is Count - 1, and both ends of the range accept a buffer.
				int last = stages[2].Constants.Count - 1;
				stages[2].Constants[last] = b;
				Assert.Same(b, stages[2].Constants[last]);
				// Assigning null unbinds the slot.
				stages[0].Constants[1] = null;
				Assert.Null(stages[0].Constants[1]);
				// A stage's samplers and resources start empty.
				Assert.Null(stages[1].Samplers[0]);
				Assert.Null(stages[1].Resources[0]);

				device.UnsetAllDeviceObjects();
				Assert.Null(stages[1].Constants[1]);
				// Each stage reports its shader model 4.0 profile, and the profile survives
				// UnsetAllDeviceObjects.
				Assert.Equal(new[] { "vs_4_0", "ps_4_0", "gs_4_0" }, new[] { stages[0].Profile, stages[1].Profile, stages[2].Profile });
			}
		}

		[Fact]
		public void StreamOutHasATargetForEachSlot()
		{
			// There are four stream-output targets, and enumeration yields the same objects as the
			// indexer, in index order.
			Assert.Equal(4, device.StreamOut.Count);
			int n = 0;
			foreach (StreamOutTarget target in device.StreamOut)
				Assert.Same(device.StreamOut[n++], target);
			Assert.Equal(4, n);
			Assert.NotNull(device.StreamOut[3]);
		}

		[Fact]
		public void BufferDescriptionAndDXGIResource()
		{
			// Eight Float4 elements, dynamic and CPU-writable, bound both as a vertex buffer and
			// as a shader resource.
			using (Buffer<Float4> buffer = new Buffer<Float4>(device, 8, Usage.Dynamic, BindFlags.VertexBuffer | BindFlags.ShaderResource, CPUAccessFlags.Write, ResourceMiscFlags.None))
			{
				Assert.Equal(16, buffer.Stride);
				Assert.Equal(typeof(Float4), buffer.Type);
				Assert.Equal(Usage.Dynamic, buffer.Usage);
				Assert.Equal(BindFlags.VertexBuffer | BindFlags.ShaderResource, buffer.BindFlags);
				Assert.Equal(CPUAccessFlags.Write, buffer.CPUAccessFlags);
				Assert.Equal(ResourceMiscFlags.None, buffer.MiscellaneousFlags);
				Assert.Equal(1, buffer.Rank);
				// GetLength(0) counts bytes here: 8 elements of 16 bytes gives 128.
				Assert.Equal(128, buffer.GetLength(0));
				buffer.EvictionPriority = 0x50000000;
				Assert.Equal(0x50000000, buffer.EvictionPriority);
				// Without ResourceMiscFlags.Shared the buffer has no shared handle.
				Assert.Equal(IntPtr.Zero, buffer.SharedHandle.Handle);
				// Seen as a DXGI resource, the ShaderResource bind flag appears as ShaderInput
				// usage.
				Assert.Equal(DirectX.GraphicsInfrastructure.Usage.ShaderInput, ((IResource)buffer).Usage);
			}
			// This overload takes initial data instead of a count. Two ints give GetLength(0) = 8
			// bytes, and the Shared flag yields a non-zero handle.
			using (Buffer<int> shared = new Buffer<int>(device, Usage.Default, BindFlags.ShaderResource, CPUAccessFlags.None, ResourceMiscFlags.Shared, new[] { 1, 2 }))
			{
				Assert.Equal(8, shared.GetLength(0));
				Assert.NotEqual(IntPtr.Zero, shared.SharedHandle.Handle);
			}
		}

		[Fact]
		public void MappedBuffersReadBackWhatWasWritten()
		{
			// Staging usage with both read and write access, filled with 5, 6, 7 at creation; it
			// is the only buffer here that the CPU both reads and writes.
			using (Buffer<int> staging = new Buffer<int>(device, Usage.Staging, BindFlags.None, CPUAccessFlags.Read | CPUAccessFlags.Write, ResourceMiscFlags.None, new[] { 5, 6, 7 }))
			{
				// MappedArray keeps subresource 0 mapped for the using block. Its GetLength(0)
				// counts elements (3), not bytes.
				using (MappedArray<int> array = new MappedArray<int>(staging, 0, ResourceMapMode.ReadWrite))
				{
					Assert.Equal(3, array.GetLength(0));
					Assert.Equal(new[] { 5, 6, 7 }, new[] { array[0], array[1], array[2] });
					array[1] = 60;
					// Index 3 is one past the end and throws, so indexing is checked against the
					// element count.
					Assert.Throws<IndexOutOfRangeException>(() => array[3]);
				}
				// A second map, for reading, shows the write survived unmapping: element 1 sits at
				// byte offset 4, where 60 now is.
				using (MappedResource mapped = new MappedResource(staging, ResourceMapMode.Read))
					Assert.Equal(60, System.Runtime.InteropServices.Marshal.ReadInt32(mapped.Memory, 4));
			}
			using (Buffer<int> dynamic = new Buffer<int>(device, 2, Usage.Dynamic, BindFlags.VertexBuffer, CPUAccessFlags.Write, ResourceMiscFlags.None))
			{
				// A write-only dynamic buffer cannot be mapped for reading, but WriteDiscard is
				// accepted.
				Assert.Throws<ArgumentException>(() => new MappedResource(dynamic, ResourceMapMode.Read));
				using (MappedArray<int> array = new MappedArray<int>(dynamic, 0, ResourceMapMode.WriteDiscard))
					array[0] = 9;
			}
			// With no CPU access at all, mapping is refused.
			using (Buffer<int> gpuOnly = new Buffer<int>(device, 2, Usage.Default, BindFlags.VertexBuffer, CPUAccessFlags.None, ResourceMiscFlags.None))
				Assert.Throws<ArgumentException>(() => new MappedArray<int>(gpuOnly, 0, ResourceMapMode.Read));
		}

		[Fact]
		public unsafe void UpdateSubresourceChangesADefaultBuffer()
		{
			using (Buffer<int> target = new Buffer<int>(device, 4, Usage.Default, BindFlags.VertexBuffer, CPUAccessFlags.None, ResourceMiscFlags.None))
			using (Buffer<int> staging = new Buffer<int>(device, 4, Usage.Staging, BindFlags.None, CPUAccessFlags.Read, ResourceMiscFlags.None))
			{
				// Passes 16 as both pitches. The empty Box writes all four ints, as the read-back
				// below finds 1, 3 and 4 in elements 0, 2 and 3.
				target.UpdateSubresource(0, new Box(), new[] { 1, 2, 3, 4 }, 16, 16);
				Box second = new Box();
				// Bytes 4 to 8, with height and depth of one, cover exactly element 1, so 7
				// replaces 2 and leaves the rest alone.
				second.Left = 4; second.Right = 8; second.Bottom = 1; second.Back = 1;
				target.UpdateSubresource(0, second, new[] { 7 }, 4, 4);
				// ID3D10Device::CopyResource (slot 33) brings it where the CPU can read it.
				ID3D10Device* pDevice = device.D3D10Device;
				((delegate* unmanaged<void*, void*, void*, void>)pDevice->lpVtbl[33])(pDevice, staging.D3D10Buffer, target.D3D10Buffer);
				// Reads the staging copy, which now holds 1, 7, 3, 4.
				using (MappedArray<int> array = new MappedArray<int>(staging, 0, ResourceMapMode.Read))
					Assert.Equal(new[] { 1, 7, 3, 4 }, new[] { array[0], array[1], array[2], array[3] });
			}
		}
	}
}
