using System;
using System.Runtime.InteropServices;

namespace DirectX.Generic
{
	/// <summary>
	/// Provides an strongly-typed view of a <see cref="MappedResource"/>.
	/// </summary>
	/// <remarks>
	/// Not all resources support this class (only one-, two-, and three-dimensional array resources).
	/// </remarks>
	/// <typeparam name="DataType">The type of data in the array.</typeparam>
	public class MappedArray<DataType> : IDisposable
	{
		/// <summary>
		/// Raw memory acting as the underlying array.
		/// </summary>
		protected MappedResource resource;
		/// <summary>
		/// Lengths of the array in all supported dimensions.
		/// </summary>
		protected int[] lengths;

		/// <summary>
		/// Gets the dimensions (rank) of the array.
		/// </summary>
		public int Rank
		{
			get { return lengths.Length; }
		}

		/// <summary>
		/// Gets or sets an element of the mapped memory, counted along its first row.
		/// </summary>
		public unsafe DataType this[int index]
		{
			get
			{
				if (index < 0 || index >= lengths[0]) throw new IndexOutOfRangeException();
				// The byte offset is index times the marshalled element size; with 16-byte
				// elements, index 3 reads from byte 48. Only lengths[0] is checked, so this
				// reaches the first row only.
				return Marshal.PtrToStructure<DataType>(resource.Memory + index * Marshal.SizeOf(typeof(DataType)));
			}
			set
			{
				if (index < 0 || index >= lengths[0]) throw new IndexOutOfRangeException();
				// false means the old contents at that address are overwritten without being freed
				// first.
				Marshal.StructureToPtr(value, resource.Memory + index * Marshal.SizeOf(typeof(DataType)), false);
			}
		}

		/// <summary>
		/// Constructs a new array given an underling resource.
		/// </summary>
		/// <param name="resource">The resource (referenced as <see cref="IMapableResource"/> to use for the array's data.</param>
		/// <param name="subresource">The subresource to use at the memory back.</param>
		/// <param name="mode">A set of access flags to use while accessing the array.</param>
		public MappedArray(IMapableResource resource, int subresource, ResourceMapMode mode)
		{
			this.resource = new MappedResource(resource, subresource, mode);
			if (this.resource == null)
				throw new ArgumentException();

			lengths = new int[resource.Rank];

			// The first dimension is divided by the element size, so it is treated as a byte
			// count. For example, 256 bytes of 16-byte elements gives 64. A trailing partial
			// element is dropped, and the other dimensions are kept as the resource reports them.
			lengths[0] = resource.GetLength(0) / Marshal.SizeOf(typeof(DataType));

			for (int i = 1; i < lengths.Length; ++i)
				lengths[i] = resource.GetLength(i);
		}

		public int GetLength(int diemension)
		{
			return lengths[diemension];
		}

		#region IDisposable Members

		protected virtual void Dispose(bool disposing)
		{
			// Both branches release the resource and clear the field, so a second Dispose call
			// does nothing.
			if(disposing)
			{
				if(resource != null)
				{
					((IDisposable)resource).Dispose();
					resource = null;
				}
			}
			else
			{
				//dispose unmanaged
				if(resource != null)
				{
					((IDisposable)resource).Dispose();
					resource = null;
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
