/*
 * Checks the vector and matrix types against hand-worked results, the Rational conversions, copies
 * to and from native structs, and the mapping from HRESULT values to exception types. Matrices use
 * the row-vector convention: Translation puts the offset in row 4, so transforming (x, y, z, 1)
 * adds it. Each transform takes an array and returns one result per input.
 */
using System;
using DirectX;
using DirectX.Direct3D10;
using Xunit;

namespace DirectX.Tests
{
	// Vector math through NativeMethods' D3DX imports, small values, the HRESULT map.
	public class ValueTests
	{
		/// <summary>
		/// Identity matrix with x, y and z placed in M41, M42 and M43.
		/// </summary>
		static Float4x4 Translation(float x, float y, float z)
		{
			Float4x4 m = new Float4x4();
			m.M11 = 1; m.M22 = 1; m.M33 = 1; m.M44 = 1;
			m.M41 = x; m.M42 = y; m.M43 = z;
			return m;
		}

		[Fact]
		public void Float2TransformsMoveCoordinatesButNotNormals()
		{
			Float2[] v = { new Float2(1, 2) };
			Float4x4 m = Translation(10, 0, 0);
			// TransformCoordinate treats (1, 2) as (1, 2, 0, 1), giving (11, 2). TransformNormal
			// uses w = 0, so the translation is skipped. Transform returns the full Float4, with z
			// 0 and w 1.
			Float2 c = Float2.TransformCoordinate(v, m)[0];
			Float2 n = Float2.TransformNormal(v, m)[0];
			Float4 t = Float2.Transform(v, m)[0];
			Assert.Equal(11f, c.X); Assert.Equal(2f, c.Y);
			Assert.Equal(1f, n.X); Assert.Equal(2f, n.Y);
			Assert.Equal(11f, t.X); Assert.Equal(2f, t.Y); Assert.Equal(0f, t.Z); Assert.Equal(1f, t.W);
		}

		[Fact]
		public void Float3AndFloat4TransformsDivideByWAndUseAllRows()
		{
			Float4x4 m = Translation(1, 2, 3);
			m.M44 = 2;   // w doubles: TransformCoordinate projects back
			// (1, 1, 1, 1) becomes (2, 3, 4, 2), and dividing by w = 2 gives (1, 1.5, 2).
			Float3 c = Float3.TransformCoordinate(new[] { new Float3(1, 1, 1) }, m)[0];
			Assert.Equal(1f, c.X); Assert.Equal(1.5f, c.Y); Assert.Equal(2f, c.Z);
			// TransformNormal skips row 4 entirely, so the vector stays (1, 1, 1).
			Float3 n = Float3.TransformNormal(new[] { new Float3(1, 1, 1) }, m)[0];
			Assert.Equal(1f, n.X); Assert.Equal(1f, n.Z);
			// Transform keeps the undivided (2, 3, 4, 2).
			Float4 w = Float3.Transform(new[] { new Float3(1, 1, 1) }, m)[0];
			Assert.Equal(2f, w.W); Assert.Equal(4f, w.Z);
			// With w = 0, neither the translation nor M44 contributes: x stays 1 and w stays 0.
			Float4 t = Float4.Transform(new[] { new Float4(1, 1, 1, 0) }, m)[0];
			Assert.Equal(1f, t.X); Assert.Equal(0f, t.W);
			// Two inputs with a one-element output array are refused; the output must hold every
			// input.
			Assert.Throws<ArgumentException>(() => Float3.TransformCoordinate(new Float3[2], m, new Float3[1]));
		}

		[Fact]
		public void VectorAndMatrixOperators()
		{
			Float3 a = new Float3(1, 2, 3), b = new Float3(4, 5, 6);
			Float3 s = a + b, d = Float3.Subtract(b, a), k = 2 * a, neg = -a;
			Assert.Equal(new[] { 5f, 7f, 9f }, new[] { s.X, s.Y, s.Z });
			Assert.Equal(new[] { 3f, 3f, 3f }, new[] { d.X, d.Y, d.Z });
			Assert.Equal(new[] { 2f, 4f, 6f }, new[] { k.X, k.Y, k.Z });
			Assert.Equal(-3f, neg.Z);
			// (3, -3) - (1, 1) = (2, -4).
			Float2 f2 = Float2.Multiply(new Float2(1, -1), 3) - new Float2(1, 1);
			Assert.Equal(2f, f2.X); Assert.Equal(-4f, f2.Y);
			// 4 + 1*2 = 6.
			Float4 f4 = new Float4(1, 2, 3, 4) + new Float4(1, 1, 1, 1) * 2;
			Assert.Equal(6f, f4.W);

			Float4x4 m = Translation(1, 2, 3), n = Translation(4, 5, 6);
			// Adding two translations gives a diagonal of 2, M43 = 3 + 6 = 9 and M12 = 0.
			// Subtract(n, m) is n - m, giving a diagonal of 0 and M41 = 4 - 1, M43 = 6 - 3.
			Float4x4 sum = Float4x4.Add(m, n), diff = Float4x4.Subtract(n, m);
			Assert.Equal(2f, sum.M11); Assert.Equal(9f, sum.M43); Assert.Equal(0f, sum.M12);
			Assert.Equal(0f, diff.M11); Assert.Equal(3f, diff.M41); Assert.Equal(3f, diff.M43);
		}

		[Fact]
		public void RationalTreatsAZeroDenominatorAsOne()
		{
			Assert.Equal(0.75f, new Rational(3, 4).ToSingle());
			Assert.Equal(60.0, new Rational(60, 1).ToDouble());
			// With denominator 0, 5/0 converts to 1 in both single and double precision.
			Assert.Equal(1.0f, new Rational(5, 0).ToSingle());
			Assert.Equal(1.0, new Rational(5, 0).ToDouble());
		}

		[Fact]
		public unsafe void NativeConversionsKeepTheirFields()
		{
			// ARGB packing: alpha 4 in the top byte, then red 1, green 2 and blue 3.
			Assert.Equal(0x04010203u, new RGBAColor(1, 2, 3, 4).GetD3DColor());

			D3D10_VIEWPORT vp = new D3D10_VIEWPORT { TopLeftX = 1, TopLeftY = 2, Width = 3, Height = 4, MinDepth = 0.25f, MaxDepth = 0.75f };
			// The constructor copies each field from the native struct, and Fill writes them back;
			// the native Height is unsigned, hence 8u.
			DirectX.Direct3D10.Viewport v = new DirectX.Direct3D10.Viewport(&vp);
			Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { v.TopLeftX, v.TopLeftY, v.Width, v.Height });
			Assert.Equal(0.75f, v.MaxDepth);
			D3D10_VIEWPORT back = new D3D10_VIEWPORT();
			new DirectX.Direct3D10.Viewport(5, 6, 7, 8, 0, 1).Fill(&back);
			Assert.Equal(6, back.TopLeftY); Assert.Equal(8u, back.Height); Assert.Equal(1f, back.MaxDepth);

			tagRECT r = new tagRECT { left = 1, top = 2, right = 3, bottom = 4 };
			Rectangle rect = new Rectangle(&r);
			Assert.Equal(4, rect.Bottom);
			tagPOINT p;
			// FillNative writes both coordinates into the native struct.
			new Point(7, 9).FillNative(&p);
			Assert.Equal(9, p.y);
		}

		[Fact]
		public void GenerateExceptionMapsEachListedHResult()
		{
			// Each listed code becomes its own exception type, drawn from the DXGI and Direct3D 10
			// namespaces or from standard .NET exceptions.
			Assert.IsType<DirectX.GraphicsInfrastructure.InvalidCallException>(NativeMethods.GenerateException(unchecked((int)0x887A0001)));
			Assert.IsType<DirectX.Direct3D10.InvalidCallException>(NativeMethods.GenerateException(unchecked((int)0x8876086C)));
			Assert.IsType<OutOfMemoryException>(NativeMethods.GenerateException(unchecked((int)0x8007000E)));
			Assert.IsType<ArgumentException>(NativeMethods.GenerateException(unchecked((int)0x80070057)));
			Assert.IsType<DirectX.Direct3D10.WasStillDrawingException>(NativeMethods.GenerateException(unchecked((int)0x8876021C)));
			Assert.IsType<ErrorTooManyUniqueStateObjectsException>(NativeMethods.GenerateException(unchecked((int)0x88790001)));
			Assert.IsType<ErrorFileNotFoundException>(NativeMethods.GenerateException(unchecked((int)0x88790002)));
			Assert.IsType<DirectX.GraphicsInfrastructure.NotFoundException>(NativeMethods.GenerateException(unchecked((int)0x887A0002)));
			Assert.IsType<DirectX.GraphicsInfrastructure.MoreDataException>(NativeMethods.GenerateException(unchecked((int)0x887A0003)));
			Assert.IsType<DirectX.GraphicsInfrastructure.UnsupportedException>(NativeMethods.GenerateException(unchecked((int)0x887A0004)));
			Assert.IsType<DirectX.GraphicsInfrastructure.DeviceRemovedException>(NativeMethods.GenerateException(unchecked((int)0x887A0005)));
			Assert.IsType<DirectX.GraphicsInfrastructure.DeviceHungException>(NativeMethods.GenerateException(unchecked((int)0x887A0006)));
			Assert.IsType<DirectX.GraphicsInfrastructure.DeviceResetException>(NativeMethods.GenerateException(unchecked((int)0x887A0007)));
			Assert.IsType<DirectX.GraphicsInfrastructure.WasStillDrawingException>(NativeMethods.GenerateException(unchecked((int)0x887A000A)));
			Assert.IsType<DirectX.GraphicsInfrastructure.DriverInternalErrorException>(NativeMethods.GenerateException(unchecked((int)0x887A0020)));
			Assert.IsType<DirectX.GraphicsInfrastructure.NonExclusiveException>(NativeMethods.GenerateException(unchecked((int)0x887A0021)));
			Exception e = NativeMethods.GenerateException(unchecked((int)0x887A0005));
			// The exception carries the HRESULT it was made from.
			Assert.Equal(unchecked((int)0x887A0005), e.HResult);
			// Others go through Marshal.
			Assert.IsType<NotImplementedException>(NativeMethods.GenerateException(unchecked((int)0x80004001)));
			Assert.Equal(unchecked((int)0x80004005), NativeMethods.GenerateException(unchecked((int)0x80004005)).HResult);
			// A positive status (S_FALSE) is a success, not an error.
			NativeMethods.CheckResult(1);
		}
	}
}
