/*
 * Presents a structure variable's members as a sequence addressable by name, index or semantic.
 * Each lookup is forwarded to the stored structure with no caching. Enumeration walks the members
 * by position through a private enumerator that starts before the first member.
 */
namespace DirectX.Direct3D10
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using System.Collections;
	
	public partial class EffectStructureMemberCollection : IEnumerable<EffectVariable>
	{
		#region Properties
		public EffectVariable this[string index]
		{
			get
			{
				return effectStructure.GetVariableByName(index);
			}
		}
		public EffectVariable this[int index]
		{
			get
			{
				return effectStructure.GetVariableByIndex(index);
			}
		}
		#endregion

		#region Operations
		#region BySemantic
		/// <summary>
		/// Lookup by semantic has no indexer of its own, because the string indexer already means
		/// lookup by name.
		/// </summary>
		public EffectVariable BySemantic(string semantic)
		{
			return effectStructure.GetVariableBySemantic(semantic);
		}
		#endregion

		public virtual IEnumerator<EffectVariable> GetEnumerator()
		{   
			return new Enumerator(effectStructure);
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
		internal EffectStructureMemberCollection(EffectStructure effectStructure)
		{
			this.effectStructure = effectStructure;
		}
		#endregion
		
		/// <summary>
		/// Gives other code an enumerator over a structure's members without creating this
		/// collection first.
		/// </summary>
		internal static IEnumerator<EffectVariable> CreateEnumerator(EffectStructure effectStructure)
		{
			return new Enumerator(effectStructure);
		}

		#region Inner classes
		private partial class Enumerator : IEnumerator<EffectVariable>, IDisposable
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
			public virtual EffectVariable Current
			{
				get
				{
					// Asked of the structure on every read; only the position is kept here.
					return effectStructure.GetVariableByIndex(currentIndex);
				}
			}
			#endregion
			#region Reset
			public virtual void Reset()
			{
				// Moves back to before the first member, so the next advance reaches index 0.
				currentIndex = -1;
			}
			#endregion
			#region Dispose
			/// <summary>
			/// There is nothing to free: the enumerator holds only a managed reference and an int.
			/// </summary>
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
			public Enumerator(EffectStructure effectStructure)
			{
				this.effectStructure = effectStructure;
				currentIndex = -1;
			}
			#endregion
			
			#region Members
			protected EffectStructure effectStructure;
			protected int currentIndex;
			#endregion
			
		}
		#endregion

		#region Members
		private EffectStructure effectStructure;
		#endregion
	}
}
