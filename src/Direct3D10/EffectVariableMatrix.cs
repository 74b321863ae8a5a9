/*
 * Matrix effect variables: both classes expose a stored matrix-variable pointer as the general
 * Variable. The general form also keeps row and column counts, while the 4x4 form keeps only the
 * pointer.
 */
namespace DirectX.Direct3D10
{
	public class EffectVariableMatrix : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pMatrix; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectMatrixVariable* pMatrix;
		protected int rows;
		protected int columns;
		#endregion
	}

	public class EffectVariableFloat4x4 : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pMatrix; }
		}
		#endregion

		#region Members
		protected unsafe ID3D10EffectMatrixVariable* pMatrix;
		#endregion
	}
}
