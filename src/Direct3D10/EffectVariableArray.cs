/*
 * Vector-typed effect variables and their arrays. One base stores a vector-variable pointer and
 * exposes it as the general Variable. The float, int and bool array classes differ only in which
 * element wrapper their indexer creates, each passing the shared pointer and the requested index
 * with no bounds check here.
 */
namespace DirectX.Direct3D10
{
	public class EffectVariableVectorBase : EffectVariable
	{
		#region Internal Properties
		internal override unsafe ID3D10EffectVariable* Variable
		{
			get { return (ID3D10EffectVariable*)pVector; }
		}
		#endregion

		#region Members
		/// <summary>
		/// Shared by every array class below; none of them stores a pointer of its own.
		/// </summary>
		protected unsafe ID3D10EffectVectorVariable* pVector;
		#endregion
	}

	#region float
	public class EffectVariableFloat1Array : EffectVariableVectorBase
	{
		#region Properties
		public unsafe EffectVariableFloat1 this[int index]
		{
			get
			{
				// A new wrapper per read carries the shared pointer and the index, so repeated
				// reads of one index give separate objects.
				return new EffectVariableFloat1(pVector, index);
			}
		}
		#endregion
	}

	public class EffectVariableFloat2Array : EffectVariableVectorBase
	{
		#region Properties
		public unsafe EffectVariableFloat2 this[int index]
		{
			get
			{
				return new EffectVariableFloat2(pVector, index);
			}
		}
		#endregion
	}

	public class EffectVariableFloat3Array : EffectVariableVectorBase
	{
		#region Properties
		public unsafe EffectVariableFloat3 this[int index]
		{
			get
			{
				return new EffectVariableFloat3(pVector, index);
			}
		}
		#endregion
	}

	public class EffectVariableFloat4Array : EffectVariableVectorBase
	{
		#region Properties
		public unsafe EffectVariableFloat4 this[int index]
		{
			get
			{
				return new EffectVariableFloat4(pVector, index);
			}
		}
		#endregion
	}
	#endregion
	
	#region int
	/// <summary>
	/// Mirrors the float group: component counts 1 to 4, built the same way.
	/// </summary>
	public class EffectVariableInt1Array : EffectVariableVectorBase
	{
		#region Properties
		public unsafe EffectVariableInt1 this[int index]
		{
			get
			{
				return new EffectVariableInt1(pVector, index);
			}
		}
		#endregion
	}

	public class EffectVariableInt2Array : EffectVariableVectorBase
	{
		#region Properties
		public unsafe EffectVariableInt2 this[int index]
		{
			get
			{
				return new EffectVariableInt2(pVector, index);
			}
		}
		#endregion
	}

	public class EffectVariableInt3Array : EffectVariableVectorBase
	{
		#region Properties
		public unsafe EffectVariableInt3 this[int index]
		{
			get
			{
				return new EffectVariableInt3(pVector, index);
			}
		}
		#endregion
	}

	public class EffectVariableInt4Array : EffectVariableVectorBase
	{
		#region Properties
		public unsafe EffectVariableInt4 this[int index]
		{
			get
			{
				return new EffectVariableInt4(pVector, index);
			}
		}
		#endregion
	}
	#endregion
	
	#region bool
	/// <summary>
	/// Only a single-component bool array is defined.
	/// </summary>
	public class EffectVariableBool1Array : EffectVariableVectorBase
	{
		#region Properties
		public unsafe EffectVariableBool1 this[int index]
		{
			get
			{
				return new EffectVariableBool1(pVector, index);
			}
		}
		#endregion
	}
	#endregion
}
