/*
 * Internal effect variable for structures; Variable returns its stored general pointer uncast, and
 * each Members read builds a new member collection over this structure.
 */
namespace DirectX.Direct3D10
{
	internal class EffectStructure : EffectVariable
	{
		#region Properties
		public EffectStructureMemberCollection Members
		{
			get
			{
				return new EffectStructureMemberCollection(this);
			}
		}
		#endregion
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return pVariable; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectVariable* pVariable;
		#endregion
	}
}
