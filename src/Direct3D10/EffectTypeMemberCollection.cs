/*
 * Index-only view of an effect type's members: each read builds a new indexed member from the
 * type's native pointer and the index, and GetDesc passes its descriptor pointer on to the type.
 */
namespace DirectX.Direct3D10
{
	public class EffectTypeMemberCollection
	{
		#region Properties
		public unsafe EffectTypeMember this[int index]
		{
			get
			{
				return new EffectTypeIndexedMember(type.GetEffectType(), index);
			}
		}
		#endregion
		#region Constructors
		internal EffectTypeMemberCollection(EffectType type)
		{
			this.type = type;
		}
		#endregion
		#region Members
		protected EffectType type;
		#endregion
		#region Internal Operations
		protected unsafe void GetDesc(_D3D10_EFFECT_TYPE_DESC* rDesc)
		{
			type.GetDesc(rDesc);
		}
		#endregion
	}
}
