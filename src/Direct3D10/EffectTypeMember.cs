/*
 * Abstract member of an effect type; subclasses supply its name, semantic and type.
 */
using System;
using DirectX;
using DirectX.Direct3D10;

namespace DirectX.Direct3D10
{
	public abstract class EffectTypeMember
	{
		#region Properties
		public abstract string Name
		{
			get;
		}
		public abstract string Semantic
		{
			get;
		}
		public abstract EffectType Type
		{
			get;
		}
		#endregion
	}
}
