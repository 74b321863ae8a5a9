/*
 * Shader-resource effect variables: the base hands out its typed pointer as the general Variable,
 * and the array builds a new element from that pointer and an index on each read.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public class EffectShaderResourceBase : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pShaderResource; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectShaderResourceVariable* pShaderResource;
		#endregion
	}
	public class EffectShaderResourceArray : EffectShaderResourceBase
	{
		#region Properties
		public unsafe EffectShaderResource this[int index]
		{
			get
			{
				return new EffectShaderResource(pShaderResource, index);
			}
		}
		#endregion
	}

}
