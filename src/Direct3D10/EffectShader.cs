/*
 * Shader effect variables. EffectShader and the array base each keep a shader-variable pointer and
 * hand it out cast to the general variable type. The pixel, vertex and geometry arrays share the
 * base's pointer and build a new typed element from it and an index on each indexer read.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public class EffectShader : EffectVariable
	{
		public InputSignatureCollection Inputs
		{
			get
			{
				return null;
			}
		}
		public OutputSignatureCollection Outputs
		{
			get
			{
				return null;
			}
		}
		#region Internal Properties
		/// <summary>
		/// Internal callers get the typed pointer here, while Variable exposes only the general
		/// type.
		/// </summary>
		internal unsafe ID3D10EffectShaderVariable* ShaderVariable
		{
			get { return shaderVariable; }
		}
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)shaderVariable; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectShaderVariable* shaderVariable;
		protected int index;
		#endregion
	}

	public class EffectShaderArray : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)shaderVariable; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectShaderVariable* shaderVariable;
		#endregion
	}
	public class EffectPixelShaderArray : EffectShaderArray
	{
		#region Properties
		public unsafe EffectPixelShader this[int index]
		{
			get
			{
				// No bounds check is done here; the index is carried into the element wrapper.
				return new EffectPixelShader(shaderVariable, index);
			}
		}
		#endregion
	}

	public class EffectVertexShaderArray : EffectShaderArray
	{
		#region Properties
		public unsafe EffectVertexShader this[int index]
		{
			get
			{
				return new EffectVertexShader(shaderVariable, index);
			}
		}
		#endregion
	}

	public class EffectGeometryShaderArray : EffectShaderArray
	{
		#region Properties
		public unsafe EffectGeometryShader this[int index]
		{
			get
			{
				return new EffectGeometryShader(shaderVariable, index);
			}
		}
		#endregion
	}
}
