/*
 * Type member identified by semantic: Semantic and Type return stored fields and Name is always
 * null, the reverse of the name-identified member.
 */
using System;
using DirectX;
using DirectX.Direct3D10;

namespace DirectX.Direct3D10
{
	public class EffectTypeSemanticMember : EffectTypeMember
	{
		#region Properties
		public override string Name
		{
			get
			{
				return null;
			}
		}
		public override string Semantic
		{
			get
			{
				return semantic;
			}
		}
		public override EffectType Type
		{
			get
			{
				return type;
			}
		}
		#endregion
		
		#region Members
		protected string semantic;
		protected EffectType type;
		#endregion	
	}
}
