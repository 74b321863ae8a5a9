/*
 * Owns one reference to a native matrix stack and releases it on Dispose. Nulling the pointer
 * makes repeated Dispose calls do nothing.
 */
using System;

namespace DirectX
{
	public partial class MatrixStack : IDisposable
	{
		protected unsafe ID3DXMatrixStack *pStack;

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (pStack != null)
			{
				((IUnknown*)pStack)->Release();
				pStack = null;
			}
		}

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
