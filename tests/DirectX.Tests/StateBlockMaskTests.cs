/*
 * Checks StateBlockMask: turning whole masks on or off, turning ranges of entries within one state
 * type on or off, the bounds those ranges must keep, and three ways of combining masks. A range is
 * a start entry plus a count, and GetSettings reads one entry; the form without an index is used
 * for single-entry types such as Predication. The combining methods return new masks, which the
 * caller disposes.
 */
using System;
using DirectX.Direct3D10;
using Xunit;

namespace DirectX.Tests
{
	// StateBlockMask through the stand-in's D3D10StateBlockMask* functions.
	public class StateBlockMaskTests
	{
		[Fact]
		public void EnableAllThenDisableAllAndRanges()
		{
			using (StateBlockMask mask = new StateBlockMask())
			{
				// EnableAll reaches the last entries of large types too, such as shader resource
				// 127 and constant buffer 13.
				mask.EnableAll();
				Assert.True(mask.GetSettings(DeviceStateTypes.Predication));
				Assert.True(mask.GetSettings(DeviceStateTypes.PixelShaderShaderResources, 127));
				Assert.True(mask.GetSettings(DeviceStateTypes.VertexShaderConstantBuffers, 13));

				// Cleared first, so only the range enabled next is set.
				mask.DisableAll();
				mask.Enable(DeviceStateTypes.VertexShaderSamplers, 2, 3);   // start 2, three entries
				// Start 2 with count 3 sets entries 2, 3 and 4, and the pixel stage's samplers
				// stay untouched.
				for (int i = 0; i < 16; i++)
					Assert.Equal(i >= 2 && i < 5, mask.GetSettings(DeviceStateTypes.VertexShaderSamplers, i));
				Assert.False(mask.GetSettings(DeviceStateTypes.PixelShaderSamplers, 2));

				// Clearing start 3, count 1 leaves neighbours 2 and 4 set.
				mask.Disable(DeviceStateTypes.VertexShaderSamplers, 3, 1);
				Assert.True(mask.GetSettings(DeviceStateTypes.VertexShaderSamplers, 2));
				Assert.False(mask.GetSettings(DeviceStateTypes.VertexShaderSamplers, 3));
				Assert.True(mask.GetSettings(DeviceStateTypes.VertexShaderSamplers, 4));
			}
		}

		[Fact]
		public void RangesOutsideAStateTypeAreRefused()
		{
			using (StateBlockMask mask = new StateBlockMask())
			{
				mask.DisableAll();
				// 15 + 2 = 17 runs past the 16 vertex shader samplers.
				Assert.Throws<ArgumentException>(() => mask.Enable(DeviceStateTypes.VertexShaderSamplers, 15, 2));
				// VertexShader has only entry 0, so start 1 is out of range.
				Assert.Throws<ArgumentException>(() => mask.Enable(DeviceStateTypes.VertexShader, 1, 1));
				// Vertex buffers are 0 to 15, so start 16 is refused, while start 0 with count 16
				// fills them exactly.
				Assert.Throws<ArgumentException>(() => mask.Disable(DeviceStateTypes.InputAssemblerVertexBuffers, 16, 1));
				mask.Enable(DeviceStateTypes.InputAssemblerVertexBuffers, 0, 16);
				Assert.True(mask.GetSettings(DeviceStateTypes.InputAssemblerVertexBuffers, 15));
				// Reading past the end returns false instead of throwing.
				Assert.False(mask.GetSettings(DeviceStateTypes.InputAssemblerVertexBuffers, 16));
			}
		}

		[Fact]
		public void UnionIntersectAndDifferenceCombineEntryByEntry()
		{
			using (StateBlockMask a = new StateBlockMask())
			using (StateBlockMask b = new StateBlockMask())
			{
				a.DisableAll(); b.DisableAll();
				a.Enable(DeviceStateTypes.GeometryShaderConstantBuffers, 0, 2);   // 0, 1
				b.Enable(DeviceStateTypes.GeometryShaderConstantBuffers, 1, 2);   // 1, 2
				b.Enable(DeviceStateTypes.RasterizerState, 0, 1);
				// With a = {0, 1} and b = {1, 2}: the union is {0, 1, 2} and the intersection is
				// {1}. Difference keeps entries set in exactly one mask, {0, 2}, because entry 1
				// is in both.
				using (StateBlockMask u = StateBlockMask.Union(a, b))
				using (StateBlockMask i = StateBlockMask.Intersect(a, b))
				using (StateBlockMask d = StateBlockMask.Difference(a, b))
				{
					bool[] union = new bool[4], inter = new bool[4], diff = new bool[4];
					for (int k = 0; k < 4; k++)
					{
						union[k] = u.GetSettings(DeviceStateTypes.GeometryShaderConstantBuffers, k);
						inter[k] = i.GetSettings(DeviceStateTypes.GeometryShaderConstantBuffers, k);
						diff[k] = d.GetSettings(DeviceStateTypes.GeometryShaderConstantBuffers, k);
					}
					Assert.Equal(new[] { true, true, true, false }, union);
					Assert.Equal(new[] { false, true, false, false }, inter);
					Assert.Equal(new[] { true, false, true, false }, diff);
					// RasterizerState is set only in b, so it appears in the union but not in the
					// intersection.
					Assert.True(u.GetSettings(DeviceStateTypes.RasterizerState));
					Assert.False(i.GetSettings(DeviceStateTypes.RasterizerState));
				}
			}
		}
	}
}
