/*
 * Wraps effect variables as indexable arrays. Each indexer builds a fresh element wrapper from the
 * shared native pointer and the requested index, so element objects are not cached, and the
 * indexer itself does no range check.
 */
namespace DirectX.Direct3D10 {
	public class EffectVariableBool2Array : EffectVariableVectorBase {
		public unsafe EffectVariableBool2 this[int index] {
			get {
				return new EffectVariableBool2(pVector, index);
			}
		}
	}

	public class EffectVariableBool3Array : EffectVariableVectorBase {
		public unsafe EffectVariableBool3 this[int index] {
			get {
				return new EffectVariableBool3(pVector, index);
			}
		}
	}

	public class EffectVariableBool4Array : EffectVariableVectorBase {
		public unsafe EffectVariableBool4 this[int index] {
			get {
				return new EffectVariableBool4(pVector, index);
			}
		}
	}

	public class EffectVariableScalar : EffectVariable {
		protected unsafe ID3D10EffectScalarVariable* pScalar;

		internal override unsafe ID3D10EffectVariable* Variable {
			get {
				// The scalar interface pointer is handed out through the base variable pointer
				// type.
				return (ID3D10EffectVariable*)pScalar;
			}
		}
	}

	public class EffectVariableBoolArray : EffectVariableScalar {
		public unsafe EffectVariableBool this[int index] {
			get {
				// The same pointer is shared by every element; only the index differs.
				return new EffectVariableBool(pScalar, index);
			}
		}
	}

	public class EffectVariableIntArray : EffectVariableScalar {
		public unsafe EffectVariableInt this[int index] {
			get {
				return new EffectVariableInt(pScalar, index);
			}
		}
	}

	public class EffectVariableFloatArray : EffectVariableScalar {
		public unsafe EffectVariableFloat this[int index] {
			get {
				return new EffectVariableFloat(pScalar, index);
			}
		}
	}
}
