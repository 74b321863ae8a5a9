/*
 * Gives a buffer an element type, so that both its stride and its byte size come from the
 * marshaled size of DataType.
 */
using System;
using System.Runtime.InteropServices;
using DirectX;
using DirectX.GraphicsInfrastructure;

namespace DirectX.Direct3D10.Generic
{
	public class Buffer<DataType> : Buffer
	{
		public override int Stride
		{
			get { return Marshal.SizeOf(typeof(DataType)); }
		}

		public override Type Type
		{
			get { return typeof(DataType); }
		}

		/// <summary>
		/// The byte width is element size times element count: 100 elements of a 16-byte struct
		/// make a 1600-byte buffer.
		/// </summary>
		public Buffer(Device device, int elementCount, Usage usage, BindFlags bindFlags, CPUAccessFlags cpuAccessFlags, ResourceMiscFlags miscFlags)
			: base(device, Marshal.SizeOf(typeof(DataType)) * elementCount, usage, bindFlags, cpuAccessFlags, miscFlags)
		{
		}

		public Buffer(Device device, Usage usage, BindFlags bindFlags, CPUAccessFlags cpuAccessFlags, ResourceMiscFlags miscFlags, DataType[] data)
		{
			bool success = false;
			try
			{
				// If creating the buffer from the initial data throws, the partly built buffer is
				// disposed before the exception propagates.
				CreateInternal(device, 0, usage, bindFlags, cpuAccessFlags, miscFlags, data);
				success = true;
			}
			finally
			{
				if (!success)
					Dispose(true);
			}
		}
	}
}
