using System;
using System.Runtime.InteropServices;

namespace DirectX
{
	/// <summary> Win32 type  Float1 managed code replacement</summary>
	[Serializable]
	[ StructLayout( LayoutKind.Sequential, Pack=4, Size=4, CharSet=CharSet.Auto )]
	public struct Float1
	{
		/// <summary> Memory area </summary>
		private float				x;

		/// <summary> Constructor</summary>
		/// <param name="x"></param>
		public Float1 ( float x)
		{ this.x=x; }

		/// <summary> vector X element</summary>
		public float		X
		{ 
			// Float1 is fixed at 4 bytes by its StructLayout, matching one native float.
			get { return x;}
			set { x=value;} 
		}

	}
		
	/// <summary> Win32 type  Float2 managed code replacement</summary>
	[Serializable]
	[ StructLayout( LayoutKind.Sequential, Pack=8, Size=8, CharSet=CharSet.Auto )]
	public partial struct Float2
	{
		/// <summary> Memory area </summary>
		private float				x;
		/// <summary> Memory area </summary>
		private	float				y;

		/// <summary> Constructor </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public Float2(float x, float y)
		{ this.x=x; this.y=y; }
	
		// Operators
		/// <summary> define plus operator for two two-dimensional vectors</summary>
		public static	Float2      operator + (Float2 left, Float2 right)
		{
			// All fields must be assigned before temp is returned. C# definite assignment rejects
			// a missing one, so a new field must be added here too.
			Float2  temp;
			temp.x = left.x + right.x;
			temp.y = left.y + right.y;
			return temp;
		}

		/// <summary> define minus operator for two two-dimensional vectors</summary>
		public static	Float2      operator - (Float2 left, Float2 right)
		{
			Float2  temp;
			temp.x = left.x - right.x;
			temp.y = left.y - right.y;
			return temp;
		}
		
		/// <summary> define unary minus operator for two-dimensional vector</summary>
		public static	Float2      operator - (Float2 v)
		{
			Float2  temp;
			temp.x = -v.x;
			temp.y = -v.y;
			return temp;
		}
		
		/// <summary> define multiplication operator for vector and scalar value</summary>
		public static	Float2      operator * (Float2 left, float right)
		{
			Float2  temp;
			temp.x = left.x * right;
			temp.y = left.y * right;
			return temp;
		}
		/// <summary> define multiplication operator for vector and scalar value</summary>
		public static	Float2      operator * (float left, Float2 right)
		{
			Float2  temp;
			// Scalar-first form; it gives the same result as vector * scalar.
			temp.x = right.x * left;
			temp.y = right.y * left;
			return temp;
		}

		
		// Static-Methods
		/// <summary> define plus operator for two two-dimensional vectors</summary>
		public static	Float2      Add
			(Float2 left, Float2 right)
		{ return left+right;}
		
		/// <summary> define minus operator for two two-dimensional vectors</summary>
		public static	Float2      Subtract
			(Float2 left, Float2 right)
		{ return left-right;}
		
		/// <summary> define multiplication operator for vector and scalar value</summary>
		public static	Float2      Multiply
			(Float2 left, float right)
		{ return left*right;}
		
		/// <summary> Transform vector sequence with 4x4-matrix</summary>
		public static	Float4[]	Transform
			(Float2[] vector, Float4x4 sourceFloat4x4)
		{	
			// Each input gives one Float4, with the same length and order as the input.
			Float4[] result=new Float4[vector.Length];
			Transform(vector, sourceFloat4x4, result);
			return result;
		}
			
		/// <summary> Transform vector sequence with 4x4-matrix</summary>
		public static	Float2[]	TransformCoordinate
			(Float2[] vector, Float4x4 sourceFloat4x4)
		{	
			Float2[] result=new Float2[vector.Length];
			TransformCoordinate(vector, sourceFloat4x4, result);
			return result;
		}
			
		/// <summary> Transform vector sequence with 4x4-matrix</summary>
		public static	Float2[]	TransformNormal
			(Float2[] vector, Float4x4 sourceFloat4x4)
		{	
			Float2[] result=new Float2[vector.Length];
			TransformNormal(vector, sourceFloat4x4, result);
			return result;
		}

		
		/// <summary>Transforms the vectors by the matrix into result, as (x, y, 0, 1).</summary>
		public static unsafe void	Transform
			(Float2[] vector, Float4x4 sourceFloat4x4, Float4[] result)
		{
			// result may be longer than vector; entries past vector.Length are left as they were.
			// An empty input gets a null pointer from fixed and a count of 0.
			if(result.Length<vector.Length) throw new ArgumentException();
			// The strides sizeof(Float4) = 16 and sizeof(Float2) = 8 set how far apart elements
			// lie. The matrix address is that of the by-value copy.
			fixed(Float2* pV=vector) fixed(Float4* pOut=result)
				NativeMethods.D3DXVec2TransformArray((D3DXVECTOR4*)pOut, (uint)sizeof(Float4), (D3DXVECTOR2*)pV, (uint)sizeof(Float2), (D3DXMATRIX*)&sourceFloat4x4, (uint)vector.Length);
		}
		/// <summary>Transforms the points by the matrix into result, projected back to w = 1.</summary>
		public static unsafe void	TransformCoordinate
			(Float2[] vector, Float4x4 sourceFloat4x4, Float2[] result)
		{
			// The input is treated as the point (x, y, 0, 1). Example: with identity plus M41 = 3,
			// M42 = 4, the point (1, 2) becomes (4, 6), since w stays 1.
			if(result.Length<vector.Length) throw new ArgumentException();
			fixed(Float2* pV=vector) fixed(Float2* pOut=result)
				NativeMethods.D3DXVec2TransformCoordArray((D3DXVECTOR2*)pOut, (uint)sizeof(Float2), (D3DXVECTOR2*)pV, (uint)sizeof(Float2), (D3DXMATRIX*)&sourceFloat4x4, (uint)vector.Length);
		}
		/// <summary>Transforms the normals by the matrix into result, without translation.</summary>
		public static unsafe void	TransformNormal
			(Float2[] vector, Float4x4 sourceFloat4x4, Float2[] result)
		{
			// Translation (M41, M42) is ignored. With the same matrix, (1, 2) stays (1, 2); the
			// result is not normalized.
			if(result.Length<vector.Length) throw new ArgumentException();
			fixed(Float2* pV=vector) fixed(Float2* pOut=result)
				NativeMethods.D3DXVec2TransformNormalArray((D3DXVECTOR2*)pOut, (uint)sizeof(Float2), (D3DXVECTOR2*)pV, (uint)sizeof(Float2), (D3DXMATRIX*)&sourceFloat4x4, (uint)vector.Length);
		}
		// Properties
		/// <summary> vector X element</summary>
		public float		X
		{ 
			get { return x;}
			set { x=value;} 
		}
		
		/// <summary> vector Y element</summary>
		public float		Y
		{ 
			get { return y;}
			set { y=value;} 
		}

	}

	/// <summary> Win32 type Quaternion managed code replacement</summary>
	[Serializable]
	[ StructLayout( LayoutKind.Sequential, Pack=4, Size=16, CharSet=CharSet.Auto )]
	public struct Quaternion
	{
		/// <summary> Memory area </summary>
		private float		x;
		/// <summary> Memory area </summary>
		private float		y;
		/// <summary> Memory area </summary>
		private float		z;
		/// <summary> Memory area </summary>
		private float		w;
	
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		/// <param name="w"></param>
		public Quaternion(float x, float y, float z, float w)
		{ this.x=x; this.y=y; this.z=z; this.w=w; }
		
		/// <summary> quaternion X element</summary>
		public float			X
		{ 
			// Component order x, y, z, w with w last, in 16 bytes as the StructLayout fixes.
			get { return x;}
			set { x=value;} 
		}
		
		/// <summary> quaternion Y element</summary>
		public float			Y
		{ 
			get { return y;}
			set { y=value;} 
		}
		
		/// <summary> quaternion Z element</summary>
		public float			Z
		{ 
			get { return z;}
			set { z=value;} 
		}
		
		/// <summary> quaternion W element</summary>
		public float			W
		{ 
			get { return w;}
			set { w=value;} 
		}
	}

}
