using System;

namespace DirectX
{
	public partial class MatrixStack : IDisposable
	{
		protected unsafe ID3DXMatrixStack *pStack;

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
