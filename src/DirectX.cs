using System;

namespace DirectX
{
	/// <summary>
	/// Represents a plane in 3-D space.
	/// </summary>
	[Serializable]
	public struct Plane
	{
		float a;
		float b;
		float c;
		float d;

		public Plane(float a, float b, float c, float d)
		{
			this.a = a;
			this.b = b;
			this.c = c;
			this.d = d;
		}

		public float A
		{
			get { return a; }
			set { a = value; }
		}

		public float B
		{
			get { return b; }
			set { b = value; }
		}

		public float C
		{
			get { return c; }
			set { c = value; }
		}

		public float D
		{
			get { return d; }
			set { d = value; }
		}
	}

	/// <summary>
	/// Represents a floating-point 4x4 matrix.
	/// </summary>
	[Serializable]
	public partial struct Float4x4
	{
		/// <summary>
		/// The operators reinterpret this struct as D3DXMATRIX. The sixteen floats must stay in
		/// this row-major order (m11 to m44, 64 bytes), with no fields added.
		/// </summary>
		private float m11, m12, m13, m14;
		private float m21, m22, m23, m24;
		private float m31, m32, m33, m34;
		private float m41, m42, m43, m44;

		/// <summary>
		/// Adds two matrices element by element.
		/// </summary>
		public static unsafe Float4x4 operator +(Float4x4 left, Float4x4 right)
		{
			Float4x4 result = new Float4x4();
			// result goes in the middle slot, between the two operands. left and right are
			// by-value copies, so the caller's matrices are never written.
			NativeMethods.AddMatrices((D3DXMATRIX*)&left, (D3DXMATRIX*)&result, (D3DXMATRIX*)&right);
			return result;
		}

		/// <summary>
		/// Subtracts the second matrix from the first, element by element.
		/// </summary>
		public static unsafe Float4x4 operator -(Float4x4 left, Float4x4 right)
		{
			Float4x4 result = new Float4x4();
			// Same slot order as addition; the result is left minus right.
			NativeMethods.SubtractMatrices((D3DXMATRIX*)&left, (D3DXMATRIX*)&result, (D3DXMATRIX*)&right);
			return result;
		}

		/// <summary>
		/// Adds two matrices.
		/// </summary>
		/// <param name="left">The first matrix to add.</param>
		/// <param name="right">The second matrix to add</param>
		/// <returns></returns>
		public static Float4x4 Add(Float4x4 left, Float4x4 right)
		{
			return left + right;
		}

		/// <summary>
		/// Subtracts two matrices.
		/// </summary>
		/// <param name="left">The matrix on the left side of the subtraction operator.</param>
		/// <param name="right">The matrix on the right side of the subtraction operator</param>
		/// <returns></returns>
		public static Float4x4 Subtract(Float4x4 left, Float4x4 right)
		{
			return left - right;
		}

		public float M11
		{
			get { return m11; }
			set { m11 = value; }
		}
		public float M12
		{
			get { return m12; }
			set { m12 = value; }
		}
		public float M13
		{
			get { return m13; }
			set { m13 = value; }
		}
		public float M14
		{
			get { return m14; }
			set { m14 = value; }
		}
		public float M21
		{
			get { return m21; }
			set { m21 = value; }
		}
		public float M22
		{
			get { return m22; }
			set { m22 = value; }
		}
		public float M23
		{
			get { return m23; }
			set { m23 = value; }
		}
		public float M24
		{
			get { return m24; }
			set { m24 = value; }
		}
		public float M31
		{
			get { return m31; }
			set { m31 = value; }
		}
		public float M32
		{
			get { return m32; }
			set { m32 = value; }
		}
		public float M33
		{
			get { return m33; }
			set { m33 = value; }
		}
		public float M34
		{
			get { return m34; }
			set { m34 = value; }
		}
		public float M41
		{
			get { return m41; }
			set { m41 = value; }
		}
		public float M42
		{
			get { return m42; }
			set { m42 = value; }
		}
		public float M43
		{
			get { return m43; }
			set { m43 = value; }
		}
		public float M44
		{
			get { return m44; }
			set { m44 = value; }
		}
	}

	/// <summary>
	/// Provides access to a memory-mapped resource.
	/// </summary>
	public class MappedResource : IDisposable
	{
		protected IMapableResource resource;
		protected int subresource;
		protected IntPtr memory;
		protected int rowstride;
		protected int depthstride;

		internal MappedResource()
		{
		}
		/// <summary>
		/// Maps subresource 0. Map receives this wrapper itself, and Memory, RowStride and
		/// DepthStride stay zero until Init is called.
		/// </summary>
		public MappedResource(IMapableResource resource, ResourceMapMode mode)
		{
			this.resource = resource;
			subresource = 0;
			resource.Map(this, subresource, mode);
		}
		public MappedResource(IMapableResource resource, int subresource, ResourceMapMode mode)
		{
			this.resource = resource;
			this.subresource = subresource;
			resource.Map(this, subresource, mode);
		}

		/// <summary>
		/// Gets a pointer to the mapped memory.
		/// </summary>
		public IntPtr Memory
		{
			get { return memory; }
		}

		/// <summary>
		/// Gets the row stride of the mapped memory.
		/// </summary>
		public int RowStride
		{
			get { return rowstride; }
		}

		/// <summary>
		/// Gets the depth stride of the mapped memory.
		/// </summary>
		public int DepthStride
		{
			get { return depthstride; }
		}

		internal void Init(IntPtr memory, int rowstride, int depthstride)
		{
			this.memory = memory;
			this.rowstride = rowstride;
			this.depthstride = depthstride;
		}

		internal IMapableResource Resource
		{
			set { resource = value; }
			get { return resource; }
		}

		internal int SubResource
		{
			get { return subresource; }
		}

		/// <summary>
		/// Drops the resource without calling Unmap, so a later Dispose does nothing. Also cancels
		/// finalization.
		/// </summary>
		internal void Reset()
		{
			resource = null;
			memory = IntPtr.Zero;
			GC.SuppressFinalize(this);
		}

		#region IDisposable Members

		/// <summary>
		/// Both branches act the same. Clearing resource after Unmap means Unmap runs at most once
		/// per mapping, however often Dispose is called.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(resource != null)
				{
					resource.Unmap(this);
					resource = null;
				}
			}
			else
			{
				//dispose unmanaged
				if(resource != null)
				{
					resource.Unmap(this);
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

	/// <summary>
	/// Represents a 32-bit signed integer.
	/// </summary>
	[Serializable]
	public struct Int1
	{
		int x;

		public Int1(int x)
		{
			this.x = x;
		}

		public int X
		{
			get { return x; }
			set { x = value; }
		}
	}

	/// <summary>
	/// Represents a 64-bit (2-component) vector of signed integers.
	/// </summary>
	[Serializable]
	public struct Int2
	{
		int x;
		int y;

		public Int2(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public int X
		{
			get { return x; }
			set { x = value; }
		}

		public int Y
		{
			get { return y; }
			set { y = value; }
		}
	}

	/// <summary>
	/// Represents a 96-bit (3-component) vector of 32-bit signed integers.
	/// </summary>
	[Serializable]
	public struct Int3
	{
		int x;
		int y;
		int z;

		public Int3(int x, int y, int z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public int X
		{
			get { return x; }
			set { x = value; }
		}

		public int Y
		{
			get { return y; }
			set { y = value; }
		}

		public int Z
		{
			get { return z; }
			set { z = value; }
		}
	}

	/// <summary>
	/// Represents a 128-bit vector consisting of four 32-bit signed integers.
	/// </summary>
	[Serializable]
	public struct Int4
	{
		int x;
		int y;
		int z;
		int w;

		public Int4(int x, int y, int z, int w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public int X
		{
			get { return x; }
			set { x = value; }
		}

		public int Y
		{
			get { return y; }
			set { y = value; }
		}

		public int Z
		{
			get { return z; }
			set { z = value; }
		}

		public int W
		{
			get { return w; }
			set { w = value; }
		}
	}
}
