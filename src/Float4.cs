using System;

namespace DirectX
{
    /// <summary>
    /// A user-defined type encapsulating a 4D floating-point vector.
    /// </summary>
    [Serializable]
    public partial struct Float4
    {
        /// <summary>
        /// The four floats must stay in X, Y, Z, W order with no other fields, because Transform
        /// hands arrays of this struct to native code as D3DXVECTOR4 and uses sizeof(Float4) as the
        /// stride.
        /// </summary>
        float axisX, axisY, axisZ, axisW;

        public Float4(float x, float y, float z, float w)
        {
            axisX = x;
            axisY = y;
            axisZ = z;
            axisW = w;
        }

        /// <summary>
        /// Adds two vectors.
        /// </summary>
        /// <param name="left">The vector to be summed.</param>
        /// <param name="right">The vector to be summed.</param>
        /// <returns>A value representing the computed sum.</returns>
        public static Float4 operator +(Float4 left, Float4 right)
        {
            // The four fields are set one by one, so a field added to the struct must be assigned
            // here as well or the compiler rejects the use of v.
            Float4 v;
            v.axisX = left.axisX + right.axisX;
            v.axisY = left.axisY + right.axisY;
            v.axisZ = left.axisZ + right.axisZ;
            v.axisW = left.axisW + right.axisW;
            return v;
        }

        /// <summary>
        /// Subtracts one vector from another.
        /// </summary>
        /// <param name="left">The vector whose elements will be subtracted from in the operation.</param>
        /// <param name="right">The vector whose elements will be subtracted in the operation.</param>
        /// <returns>A value representing the computed difference.</returns>
        public static Float4 operator -(Float4 left, Float4 right)
        {
            Float4 v;
            v.axisX = left.axisX - right.axisX;
            v.axisY = left.axisY - right.axisY;
            v.axisZ = left.axisZ - right.axisZ;
            v.axisW = left.axisW - right.axisW;
            return v;
        }

        /// <summary>
        /// Negates a floating-point vector.
        /// </summary>
        /// <param name="v">The vector to be negated.</param>
        /// <returns>A value representing the negated vector.</returns>
        public static Float4 operator -(Float4 v)
        {
            Float4 result;
            result.axisX = -v.axisX;
            result.axisY = -v.axisY;
            result.axisZ = -v.axisZ;
            result.axisW = -v.axisW;
            return result;
        }

        /// <summary>
        /// Scales a vector by a floating-point value.
        /// </summary>
        /// <param name="left">The vector to be scaled.</param>
        /// <param name="right">The scale factor value.</param>
        /// <returns>The scaled vector.</returns>
        public static Float4 operator *(Float4 left, float right)
        {
            // Each component is scaled on its own; for example (1, 2, 3, 4) * 2 gives (2, 4, 6,
            // 8).
            Float4 v;
            v.axisX = left.axisX * right;
            v.axisY = left.axisY * right;
            v.axisZ = left.axisZ * right;
            v.axisW = left.axisW * right;
            return v;
        }

        /// <summary>
        /// Scales a vector by a floating-point value.
        /// </summary>
        /// <param name="left">The scale factor value.</param>
        /// <param name="right">The vector to be scaled.</param>
        /// <returns>The scaled vector.</returns>
        public static Float4 operator *(float left, Float4 right)
        {
            // The factor may come first or second; both forms give the same result.
            Float4 v;
            v.axisX = right.axisX * left;
            v.axisY = right.axisY * left;
            v.axisZ = right.axisZ * left;
            v.axisW = right.axisW * left;
            return v;
        }

        /// <summary>
        /// Adds two vectors.
        /// </summary>
        /// <param name="left">The vector to be summed.</param>
        /// <param name="right">The vector to be summed.</param>
        /// <returns>The summed vector.</returns>
        public static Float4 Add(Float4 left, Float4 right)
        {
            // Gives the same result as the + operator.
            Float4 v;
            v.axisX = left.axisX + right.axisX;
            v.axisY = left.axisY + right.axisY;
            v.axisZ = left.axisZ + right.axisZ;
            v.axisW = left.axisW + right.axisW;
            return v;
        }

        /// <summary>
        /// Subtracts one vector from another.
        /// </summary>
        /// <param name="left">The vector whose elements will be subtracted from in the operation.</param>
        /// <param name="right">The vector whose elements will be subtracted in the operation.</param>
        /// <returns>The vector of the subtraction result.</returns>
        public static Float4 Subtract(Float4 left, Float4 right)
        {
            // Gives the same result as the - operator.
            Float4 v;
            v.axisX = left.axisX - right.axisX;
            v.axisY = left.axisY - right.axisY;
            v.axisZ = left.axisZ - right.axisZ;
            v.axisW = left.axisW - right.axisW;
            return v;
        }

        /// <summary>
        /// Scales a vector by a floating-point value.
        /// </summary>
        /// <param name="left">The vector to be scaled.</param>
        /// <param name="right">The scale factor value.</param>
        /// <returns>The scaled vector.</returns>
        public static Float4 Multiply(Float4 left, float right)
        {
            // Gives the same result as the * operator with the vector on the left.
            Float4 v;
            v.axisX = left.axisX * right;
            v.axisY = left.axisY * right;
            v.axisZ = left.axisZ * right;
            v.axisW = left.axisW * right;
            return v;
        }

        /// <summary>
        /// Transforms 4D vectors by the given <see cref="Float4x4"/> (Matrix).
        /// </summary>
        /// <param name="vector">The vectors to transform.</param>
        /// <param name="sourceMatrix">The transformation <see cref="Float4x4"/>.</param>
        /// <returns>The transformed vectors.</returns>
        public static Float4[] Transform(Float4[] vector, Float4x4 sourceMatrix)
        {
            // The new array has the same length as the input, and every slot is written.
            Float4[] result = new Float4[vector.Length];
            Float4.Transform(vector, sourceMatrix, result);
            return result;
        }

        /// <summary>
        /// Transforms the vectors by the matrix into result.
        /// </summary>
        public static unsafe void Transform(Float4[] vector, Float4x4 sourceMatrix, Float4[] result)
        {
            // result may be longer than vector. Only the first vector.Length slots are written,
            // and the rest keep their values.
            if (result.Length < vector.Length) throw new ArgumentException();
            // Both arrays are pinned for the native call. sourceMatrix is a by-value copy, so its
            // address is valid for the call and Float4x4 must have the layout of D3DXMATRIX.
            fixed (Float4* pV = vector) fixed (Float4* pOut = result)
                NativeMethods.D3DXVec4TransformArray((D3DXVECTOR4*)pOut, (uint)sizeof(Float4), (D3DXVECTOR4*)pV, (uint)sizeof(Float4), (D3DXMATRIX*)&sourceMatrix, (uint)vector.Length);
        }

        /// <summary>
        /// Gets or sets the X value of this <see cref="Float4"/> object.
        /// </summary>
        public float X
        {
            get { return axisX; }
            set { axisX = value; }
        }

        /// <summary>
        /// Gets or sets the Y value of this <see cref="Float4"/> object.
        /// </summary>
        public float Y
        {
            get { return axisY; }
            set { axisY = value; }
        }

        /// <summary>
        /// Gets or sets the Z value of this <see cref="Float4"/> object.
        /// </summary>
        public float Z
        {
            get { return axisZ; }
            set { axisZ = value; }
        }

        /// <summary>
        /// Gets or sets the W value of this <see cref="Float4"/> object.
        /// </summary>
        public float W
        {
            get { return axisW; }
            set { axisW = value; }
        }
    }
}
