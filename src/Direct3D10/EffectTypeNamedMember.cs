/*
 * Type member identified by name: Name and Type return stored fields and Semantic is always null,
 * the reverse of the semantic-identified member.
 */
using System;
using DirectX;
using DirectX.Direct3D10;

namespace DirectX.Direct3D10
{
	public class EffectTypeNamedMember : EffectTypeMember
	{
		#region Properties
		public override string Name
		{
			get
			{
				return name;
			}
		}
		public override string Semantic
		{
			get
			{
				return null;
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
		protected string name;
		protected EffectType type;
		#endregion
	}
}
