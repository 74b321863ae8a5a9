/*
 * Owns one native state-block reference. Disposing releases it once and clears the pointer, so
 * repeated Dispose calls do nothing further.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	using System;
	
	public partial class StateBlock : IDisposable
	{
		#region IDisposable implementations
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (pStateBlock != null)
			{
				((IUnknown*)pStateBlock)->Release();
				pStateBlock = null;
			}
		}
		#endregion

		#region Members
		protected unsafe ID3D10StateBlock* pStateBlock;
		#endregion
	}
}
