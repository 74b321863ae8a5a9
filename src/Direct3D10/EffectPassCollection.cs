/*
 * Presents one technique's passes as a sequence addressable by name or by index. Nothing is
 * cached: each indexer read and each enumerator step asks the stored technique again, so results
 * follow the technique rather than a snapshot. Enumeration uses a private enumerator that walks
 * the passes by position, starting before the first one.
 */
namespace DirectX.Direct3D10
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using System.Collections;
	
	public partial class EffectPassCollection : IEnumerable<EffectPass>
	{
		#region Properties
		public EffectPass this[string index]
		{
			get
			{
				return effectTechnique.GetPassByName(index);
			}
		}
		public EffectPass this[int index]
		{
			get
			{
				return effectTechnique.GetPassByIndex(index);
			}
		}
		#endregion

		#region Operations
		public virtual IEnumerator<EffectPass> GetEnumerator()
		{   
			return new Enumerator(effectTechnique);
		}
	
		/// <summary>
		/// Both GetEnumerator forms end here, so typed and untyped iteration use the same kind of
		/// enumerator.
		/// </summary>
		public virtual IEnumerator BaseGetEnumerator()
		{
			return this.GetEnumerator();
		}
	
		#region IEnumerable implementations
	
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.BaseGetEnumerator();
		}
		#endregion
		#endregion

		#region Constructors
		internal EffectPassCollection(EffectTechnique effectTechnique)
		{
			this.effectTechnique = effectTechnique;
		}
		#endregion
		
		/// <summary>
		/// EffectTechnique.GetEnumerator calls this, so a technique can be iterated without
		/// building this collection first.
		/// </summary>
		internal static IEnumerator<EffectPass> CreateEnumerator(EffectTechnique effectTechnique)
		{
			return new Enumerator(effectTechnique);
		}

		#region Inner classes
		private partial class Enumerator : IEnumerator<EffectPass>, IDisposable
		{
			#region Properties
			object IEnumerator.Current
			{
				get
				{
					return this.Current;
				}
			}
			#endregion

			#region Operations
			#region Current
			public virtual EffectPass Current
			{
				get
				{
					// Fetched from the technique on every read; the enumerator stores only the
					// position.
					return effectTechnique.GetPassByIndex(currentIndex);
				}
			}
			#endregion
			#region Reset
			public virtual void Reset()
			{
				// -1 means before the first pass, so the next advance reaches index 0.
				currentIndex = -1;
			}
			#endregion
			#region Dispose
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
			}
	
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
			#endregion
			#endregion

			#region Constructors
			public Enumerator(EffectTechnique effectTechnique)
			{
				this.effectTechnique = effectTechnique;
				currentIndex = -1;
			}
			#endregion
			
			#region Members
			protected EffectTechnique effectTechnique;
			protected int currentIndex;
			#endregion
			
		}
		#endregion

		#region Members
		private EffectTechnique effectTechnique;
		#endregion
	}
}
