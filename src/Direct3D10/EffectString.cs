/*
 * String effect variable that exposes its string-variable pointer through Variable, cast to the
 * general variable type.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public class EffectString : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pString; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectStringVariable* pString;
		#endregion
	}

}
