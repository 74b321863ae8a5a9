/*
 * Wraps a native technique and exposes its passes and annotations. Iterating the technique itself
 * yields the same passes as iterating Passes, through the shared pass enumerator.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	using System.Collections.Generic;
	using System.Collections;

	public class EffectTechnique : IEnumerable<EffectPass>
	{
		#region Properties
		/// <summary>
		/// Built anew on each read; it keeps only this technique and forwards every lookup back to
		/// it.
		/// </summary>
		public EffectPassCollection Passes
		{
			get
			{
				return new EffectPassCollection(this);
			}
		}
		public EffectAnnotationDictionary Annotations
		{
			get
			{
				return new EffectTechniqueAnnotationDictionary(this);
			}
		}
		#endregion
		#region Operations
		public virtual IEnumerator<EffectPass> GetEnumerator()
		{
			return EffectPassCollection.CreateEnumerator(this);
		}
	
		public virtual IEnumerator BaseGetEnumerator()
		{
			return this.GetEnumerator();
		}
	
		#region IEnumerable implementations
#region IEnumerable implementations
	
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.BaseGetEnumerator();
		}
	
#endregion
		#endregion
		#endregion

		#region Constructors

		internal unsafe EffectTechnique(ID3D10EffectTechnique* pEffectTechnique)
		{
			this.pEffectTechnique = pEffectTechnique;
		}
		#endregion
		
		#region Members
		protected unsafe ID3D10EffectTechnique* pEffectTechnique;
		#endregion

		#region Internal Operations
		/// <summary>
		/// Internal access to the native technique for code that calls it directly.
		/// </summary>
		internal unsafe ID3D10EffectTechnique* D3D10EffectTechnique
		{
			get
			{
				return pEffectTechnique;
			}
		}
		#endregion
	}
}
