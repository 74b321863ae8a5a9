using System;

namespace DirectX
{
    /// <summary>
    /// A user-defined type encapsulating a 3D floating-point vector.
    /// </summary>
    [Serializable]
    public partial struct Float3
    {
        /// <summary>
        /// No StructLayout is given; the struct's default sequential layout makes sizeof(Float3) =
        /// 12. It is reinterpreted as D3DXVECTOR3, so the fields must stay X, Y, Z.
        /// </summary>
        float axisX, axisY, axisZ;

        /// <summary>
        /// Initializes a new instance of the <see cref="Float3"/> structure with the given parameters.
        /// </summary>
        /// <param name="v">The <see cref="Float4"/> to be used.</param>
        public Float3(Float4 v)
        {
            // W is dropped, not divided out: (2, 4, 6, 2) becomes (2, 4, 6), not (1, 2, 3).
            axisX = v.X;
            axisY = v.Y;
            axisZ = v.Z;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Float3"/> structure with the given parameters.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        /// <param name="z">The z-coordinate.</param>
        public Float3(float x, float y, float z)
        {
            axisX = x;
            axisY = y;
            axisZ = z;
        }

        /// <summary>
        /// Adds two vectors.
        /// </summary>
        /// <param name="left">The vector to be summed.</param>
        /// <param name="right">The vector to be summed.</param>
        /// <returns>A value representing the computed sum.</returns>
        public static Float3 operator +(Float3 left, Float3 right)
        {
            // All three fields must be assigned before v is returned; a new field needs a line
            // here.
            Float3 v;
            v.axisX = left.axisX + right.axisX;
            v.axisY = left.axisY + right.axisY;
            v.axisZ = left.axisZ + right.axisZ;
            return v;
        }

        /// <summary>
        /// Subtracts one vector from another.
        /// </summary>
        /// <param name="left">The vector whose elements will be subtracted from in the operation.</param>
        /// <param name="right">The vector whose elements will be subtracted in the operation.</param>
        /// <returns>A value representing the computed difference.</returns>
        public static Float3 operator -(Float3 left, Float3 right)
        {
            Float3 v;
            v.axisX = left.axisX - right.axisX;
            v.axisY = left.axisY - right.axisY;
            v.axisZ = left.axisZ - right.axisZ;
            return v;
        }

        /// <summary>
        /// Negates a vector.
        /// </summary>
        /// <param name="v">The vector to be negated.</param>
        /// <returns>A value representing the negated vector.</returns>
        public static Float3 operator -(Float3 v)
        {
            Float3 result;
            result.axisX = -v.axisX;
            result.axisY = -v.axisY;
            result.axisZ = -v.axisZ;
            return result;
        }

        /// <summary>
        /// Scales a vector by a floating-point value.
        /// </summary>
        /// <param name="left">The vector to be scaled.</param>
        /// <param name="right">The value of the scale factor.</param>
        /// <returns>The scaled vector.</returns>
        public static Float3 operator *(Float3 left, float right)
        {
            Float3 v;
            v.axisX = left.axisX * right;
            v.axisY = left.axisY * right;
            v.axisZ = left.axisZ * right;
            return v;
        }

        /// <summary>
        /// Scales a vector by a floating-point value.
        /// </summary>
        /// <param name="left">The value of the scale factor.</param>
        /// <param name="right">The vector to be scaled.</param>
        /// <returns>The scaled vector.</returns>
        public static Float3 operator *(float left, Float3 right)
        {
            Float3 v;
            // Scalar-first form; it gives the same result as vector * scalar.
            v.axisX = right.axisX * left;
            v.axisY = right.axisY * left;
            v.axisZ = right.axisZ * left;
            return v;
        }

        /// <summary>
        /// Perform a component-wise addition of two 3D vectors.
        /// </summary>
        /// <param name="left">The vector to be summed.</param>
        /// <param name="right">The vector to be summed.</param>
        /// <returns>The summed vector.</returns>
        public static Float3 Add(Float3 left, Float3 right)
        {
            // Repeats operator + field by field rather than calling it; keep the two in step.
            Float3 v;
            v.axisX = left.axisX + right.axisX;
            v.axisY = left.axisY + right.axisY;
            v.axisZ = left.axisZ + right.axisZ;
            return v;
        }

        /// <summary>
        /// Performs a component-wise subtraction of two 3D vectors.
        /// </summary>
        /// <param name="left">The vector whose elements will be subtracted from in the operation.</param>
        /// <param name="right">The vector whose elements will be subtracted in the operation.</param>
        /// <returns>A value representing the result of the subtraction operation.</returns>
        public static Float3 Subtract(Float3 left, Float3 right)
        {
            // Repeats operator - field by field; keep the two in step.
            Float3 v;
            v.axisX = left.axisX - right.axisX;
            v.axisY = left.axisY - right.axisY;
            v.axisZ = left.axisZ - right.axisZ;
            return v;
        }

        /// <summary>
        /// Scales a vector by a floating-point value.
        /// </summary>
        /// <param name="left">The vector to be scaled.</param>
        /// <param name="right">The value of the scale factor.</param>
        /// <returns>The scaled vector.</returns>
        public static Float3 Multiply(Float3 left, float right)
        {
            // Repeats operator * field by field; keep the two in step.
            Float3 v;
            v.axisX = left.axisX * right;
            v.axisY = left.axisY * right;
            v.axisZ = left.axisZ * right;
            return v;
        }

        /// <summary>
        /// Transforms 3D vectors by the given <see cref="Float4x4"/>.
        /// </summary>
        /// <param name="vector">The 3D vectors to transform.</param>
        /// <param name="sourceMatrix">The transformation <see cref="Float4x4"/>.</param>
        /// <returns>The resulting <see cref="Float4"/> values.</returns>
        public static Float4[] Transform(Float3[] vector, Float4x4 sourceMatrix)
        {
            // Each input gives one Float4 with its w kept, so the projective part is still
            // available.
            Float4[] result = new Float4[vector.Length];
            Float3.Transform(vector, sourceMatrix, result); 
            return result;
        }

        /// <summary>
        /// Transforms 3D coordinates by the given <see cref="Float4x4"/>.
        /// </summary>
        /// <param name="vector">The <see cref="Float3"/> values to be transformed.</param>
        /// <param name="sourceMatrix">The <see cref="Float4x4"/> to be used.</param>
        /// <returns>The resulting <see cref="Float3"/> values.</returns>
        public static Float3[] TransformCoordinate(Float3[] vector, Float4x4 sourceMatrix)
        {
            Float3[] result = new Float3[vector.Length];
            Float3.TransformCoordinate(vector, sourceMatrix, result);
            return result;
        }

        /// <summary>
        /// Transforms 3D vector normals by the given <see cref="Float4x4"/>.
        /// </summary>
        /// <param name="vector">The <see cref="Float3"/> values to be transformed.</param>
        /// <param name="sourceMatrix">The <see cref="Float4x4"/> to be used.</param>
        /// <returns>The resulting <see cref="Float3"/> values.</returns>
        public static Float3[] TransformNormal(Float3[] vector, Float4x4 sourceMatrix)
        {
            Float3[] result = new Float3[vector.Length];
            Float3.TransformNormal(vector, sourceMatrix, result);
            return result;
        }

        /// <summary>
        /// Transforms the vectors by the matrix into result, as (x, y, z, 1).
        /// </summary>
        public static unsafe void Transform(Float3[] vector, Float4x4 sourceMatrix, Float4[] result)
        {
            // result may be longer than vector; entries past vector.Length are left untouched. An
            // empty input gets a null pointer from fixed and a count of 0.
            if (result.Length < vector.Length) throw new ArgumentException();
            // The strides are sizeof(Float4) = 16 and sizeof(Float3) = 12. sourceMatrix is a
            // by-value copy, so the caller's matrix is never written.
            fixed (Float3* pV = vector) fixed (Float4* pOut = result)
                NativeMethods.D3DXVec3TransformArray((D3DXVECTOR4*)pOut, (uint)sizeof(Float4), (D3DXVECTOR3*)pV, (uint)sizeof(Float3), (D3DXMATRIX*)&sourceMatrix, (uint)vector.Length);
        }

        /// <summary>
        /// Transforms the points by the matrix into result, projected back to w = 1.
        /// </summary>
        public static unsafe void TransformCoordinate(Float3[] vector, Float4x4 sourceMatrix, Float3[] result)
        {
            // Each point is taken as (x, y, z, 1) and divided by the resulting w. Example:
            // identity with M44 = 2 turns (1, 2, 3) into (1, 2, 3, 2), then into (0.5, 1, 1.5).
            if (result.Length < vector.Length) throw new ArgumentException();
            fixed (Float3* pV = vector) fixed (Float3* pOut = result)
                NativeMethods.D3DXVec3TransformCoordArray((D3DXVECTOR3*)pOut, (uint)sizeof(Float3), (D3DXVECTOR3*)pV, (uint)sizeof(Float3), (D3DXMATRIX*)&sourceMatrix, (uint)vector.Length);
        }

        /// <summary>
        /// Transforms the normals by the matrix into result, without translation.
        /// </summary>
        public static unsafe void TransformNormal(Float3[] vector, Float4x4 sourceMatrix, Float3[] result)
        {
            // Only the upper 3x3 is used, so translation (M41 to M43) has no effect. Translating
            // by (5, 0, 0) leaves (0, 1, 0) unchanged. The result is not normalized.
            if (result.Length < vector.Length) throw new ArgumentException();
            fixed (Float3* pV = vector) fixed (Float3* pOut = result)
                NativeMethods.D3DXVec3TransformNormalArray((D3DXVECTOR3*)pOut, (uint)sizeof(Float3), (D3DXVECTOR3*)pV, (uint)sizeof(Float3), (D3DXMATRIX*)&sourceMatrix, (uint)vector.Length);
        }

        /// <summary>
        /// Gets or sets the x-coordinate of this <see cref="Float3"/> instance.
        /// </summary>
        public float X
        {
            get { return axisX; }
            set { axisX = value; }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of this <see cref="Float3"/> instance.
        /// </summary>
        public float Y
        {
            get { return axisY; }
            set { axisY = value; }
        }

        /// <summary>
        /// Gets or sets the z-coordinate of this <see cref="Float3"/> instance.
        /// </summary>
        public float Z
        {
            get { return axisZ; }
            set { axisZ = value; }
        }
	}
}
