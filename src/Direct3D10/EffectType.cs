/*
 * Wraps a native effect type. Members builds a new member collection over it on each read, and
 * GetEffectType hands the native pointer to that collection for indexed member lookups.
 */
using DirectX;
using DirectX.Direct3D10;

namespace DirectX.Direct3D10
{
	public class EffectType
	{
		#region Properties
		public EffectTypeMemberCollection Members
		{
			get
			{
				return new EffectTypeMemberCollection(this);
			}
		}
		#endregion
		#region Constructors

		internal unsafe EffectType(ID3D10EffectType* pType)
		{
			this.pType = pType;
		}
		#endregion
		#region Members
		protected unsafe ID3D10EffectType* pType;
		#endregion
		#region Internal Operations
		internal unsafe ID3D10EffectType* GetEffectType()
		{
			return pType;
		}
		#endregion
	}
}
