namespace DirectX.Direct3D10 {
	#region Public Classes

	public class ShaderReflectionVariableCollection {
		protected ReflectionConstantBuffer	buffer;

		internal ShaderReflectionVariableCollection( ReflectionConstantBuffer buffer ) {
			// Keeps the managed buffer so descriptions are read through it on demand rather than
			// copied here.
			this.buffer		= buffer;
		}

		unsafe protected void GetDesc( _D3D10_SHADER_BUFFER_DESC* rDesc ) {
			// Delegates to the buffer, so the description always comes from its native constant
			// buffer.
			buffer.GetDesc( rDesc );
		}
	}

	/// <summary>Provides access to a Constant buffer.</summary>
	public class ReflectionConstantBuffer {
		unsafe protected ID3D10ShaderReflectionConstantBuffer* pBuffer;

		/// <summary>Creates a <see cref="DirectX.Direct3D10.ReflectionConstantBuffer" />.</summary>
		/// <param name="pBuffer">Unmanaged pointer to a reflection constant buffer.</param>
		unsafe internal ReflectionConstantBuffer( ID3D10ShaderReflectionConstantBuffer* pBuffer ) {
			// The pointer is stored as given; no reference is added here.
			this.pBuffer	= pBuffer;
		}

		/// <summary>Returns an unmanaged reflection constant buffer.</summary>
		/// <returns>Unmanaged pointer to an unmanaged reflection constant buffer.</returns>
		unsafe internal ID3D10ShaderReflectionConstantBuffer* GetBuffer() {
			return pBuffer;
		}
	}

	/// <summary>Provides access to a shader variable.</summary>
	public partial class ShaderReflectionVariable {
		unsafe protected ID3D10ShaderReflectionVariable* pVariable;

		/// <summary>Gets a default value from a managed variable.</summary>
		/// <typeparam name="DataType">Type of managed variable.</typeparam>
		/// <returns>The to a default value of <see cref="DataType" />.</returns>
		public DataType GetDefaultValue<DataType>() {
			// The object from the non-generic overload is cast to DataType. A value of another
			// type makes the cast throw InvalidCastException.
			return (DataType)GetDefaultValue( typeof(DataType) );
		}

		/// <summary>Creates a variable object.</summary>
		/// <param name="pVariable">Unmanaged pointer to a shader variable.</param>
		unsafe internal ShaderReflectionVariable( ID3D10ShaderReflectionVariable* pVariable ) {
			this.pVariable	= pVariable;
		}
	}

	public class ShaderReflectionCollection {
		protected ShaderReflection reflection;

		internal ShaderReflectionCollection( ShaderReflection reflection ) {
			this.reflection	= reflection;
		}

		unsafe protected void GetDesc( _D3D10_SHADER_DESC* rDesc ) {
			reflection.GetDesc( rDesc );
		}
	}

	public class ShaderReflectionInputCollection : ShaderReflectionCollection { 
		/// <summary>Index a single collection member.</summary>
		/// <param name="index">Index within the collection.</param>
		public SignatureParameter this[int index] {
			get {
				// A new parameter object is built on every read. It only records the reflection
				// and the index, and the native lookup happens when its description is requested.
				return new ReflectionInputSignatureParameter( reflection, index );
			}
		}
	}

	public class ShaderReflectionOutputCollection : ShaderReflectionCollection {
		/// <summary>Index a single collection member.</summary>
		/// <param name="index">Index within the collection.</param>
		public SignatureParameter this[int index] {
			get {
				return new ReflectionOutputSignatureParameter( reflection, index );
			}
		}
	}

	public class ShaderReflectionResourceCollection : ShaderReflectionCollection {
		/// <summary>Index a single collection member.</summary>
		/// <param name="index">Index within the collection.</param>
		public ShaderReflectionResource this[int index] {
			get {
				return new ShaderReflectionResource( reflection, index );
			}
		}
	}

	/// <summary>Provides access to shader reflections.</summary>
	public partial class ShaderReflection : System.IDisposable {
		unsafe protected ID3D10ShaderReflection*	pReflection;
		protected ShaderReflectionInputCollection			inputs;
		protected ShaderReflectionOutputCollection			outputs;
		protected ShaderReflectionResourceCollection		resources;
		protected ShaderReflectionConstantBufferCollection	constantBuffers;

		/// <summary>Gets a collection of reflection inputs.</summary>
		/// <value>A collection of reflection inputs.</value>
		public ShaderReflectionInputCollection Inputs {
			get {
				// The collection is created on first access and cached. All four collection
				// properties share this pattern and hold this reflection as their back-reference.
				if( this.inputs == null ) {
					this.inputs = new ShaderReflectionInputCollection( this );
				}
				return this.inputs;
			}
		}

		/// <summary>Gets a collection of reflection outputs.</summary>
		/// <value>A collection of reflection inputs outputs.</value>
		public ShaderReflectionOutputCollection Outputs {
			get {
				if( this.outputs == null ) {
					this.outputs = new ShaderReflectionOutputCollection( this );
				}
				return this.outputs;
			}
		}

		/// <summary>Gets a collection of reflection resources.</summary>
		/// <value>A collection of reflection resources.</value>
		public ShaderReflectionResourceCollection Resources {
			get {
				if( this.resources == null ) {
					this.resources = new ShaderReflectionResourceCollection( this );
				}
				return this.resources;
			}
		}

		/// <summary>Gets a collection of reflection constant buffers.</summary>
		/// <value>A collection of reflection constant buffers.</value>
		public ShaderReflectionConstantBufferCollection ConstantBuffers {
			get {
				if( this.constantBuffers == null ) {
					this.constantBuffers = new ShaderReflectionConstantBufferCollection( this );
				}
				return this.constantBuffers;
			}
		}

		/// <summary>Creates a <see cref="DirectX.Direct3D10.ShaderReflection" /> object.</summary>
		/// <param name="pReflection">Unmanaged pointer to an <c>ID3D10ShaderReflection</c>.</param>
		unsafe internal ShaderReflection( ID3D10ShaderReflection* pReflection ) {
			this.pReflection = pReflection;
		}

		unsafe internal ID3D10ShaderReflection* GetReflection() {
			// Hands out the stored pointer directly; no reference count is taken here.
			return pReflection;
		}

		/// <summary>
		/// Close goes through the IDisposable interface, so it ends in the same Dispose path as a
		/// direct call.
		/// </summary>
		private void Close() {
			((System.IDisposable) this).Dispose();
		}

		/// <summary>Releases unmanaged resources and performs other cleanup operations before the <see cref="DirectX.Direct3D10.ShaderReflection" /> object is reclaimed by the garbage collector.</summary>
		public void Dispose() {
			// Dispose(true) performs the cleanup, then SuppressFinalize keeps the finalizer from
			// running it again.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}

	public class ShaderReflectionResource {
		protected ShaderReflection reflection;
		protected int index;

		internal ShaderReflectionResource( ShaderReflection reflection, int index ) {
			this.reflection	= reflection;
			// The index is stored, not resolved; GetDesc passes it to the reflection each time it
			// is called.
			this.index		= index;
		}

		unsafe protected void GetDesc( _D3D10_SHADER_INPUT_BIND_DESC* rDesc ) {
			reflection.GetResourceBindingDesc( index, rDesc );
		}
	}

	#endregion


	#region Public interfaces

	public abstract class SignatureParameter {
		/// <summary>
		/// Derived types fill the caller-supplied descriptor, which must point to writable memory
		/// for one descriptor.
		/// </summary>
		unsafe protected abstract void GetDesc( _D3D10_SIGNATURE_PARAMETER_DESC* rDesc );
	}

	#endregion


	#region Abstract classes

	public class ReflectionInputSignatureParameter : ReflectionSignatureParameter {
		/// <summary>
		/// Input and output parameters differ only in which reflection call fills the descriptor.
		/// </summary>
		unsafe protected override void GetDesc( _D3D10_SIGNATURE_PARAMETER_DESC* rDesc ) {
			reflection.GetInputParameterDesc( index, rDesc );
		}
	}

	public class ReflectionOutputSignatureParameter : ReflectionSignatureParameter {
		unsafe protected override void GetDesc( _D3D10_SIGNATURE_PARAMETER_DESC* rDesc ) {
			reflection.GetOutputParameterDesc( index, rDesc );
		}
	}

	#endregion


	#region Shader Types

	/// <summary>Provides access to type members of shader variable.</summary>
	public class ShaderReflectionTypeMemberCollection {
		protected ShaderReflectionType type;

		/// <summary>Gets an indexed member of shader reflection type.</summary>
		public unsafe ShaderReflectionTypeMember this[int index] {
			get {
				// Passes the native type pointer rather than the ShaderReflectionType wrapper, and
				// builds a new member object on every read.
				return new ShaderReflectionTypeIndexedMember( type.GetReflectionType(), index );
			}
		}

		internal ShaderReflectionTypeMemberCollection( ShaderReflectionType type ) {
			this.type = type;
		}

		unsafe protected void GetDesc( _D3D10_SHADER_TYPE_DESC* rDesc ) {
			type.GetDesc( rDesc );
		}
	}

	public class ShaderReflectionType {
		unsafe protected ID3D10ShaderReflectionType* pType;

		public ShaderReflectionTypeMemberCollection Members {
			// Unlike the cached collections on ShaderReflection, each read of Members builds a new
			// collection.
			get {
				return new ShaderReflectionTypeMemberCollection( this );
			}
		}

		internal unsafe ShaderReflectionType( ID3D10ShaderReflectionType* pType ) {
			this.pType = pType;
		}

		internal unsafe ID3D10ShaderReflectionType* GetReflectionType() {
			return pType;
		}
	}

	#endregion Shader Types


	#region Shader Types Members

	/// <summary>Base class to manage a member of a shader reflection type.</summary>
	public abstract class ShaderReflectionTypeMember {
		/// <summary>Gets the name of the member.</summary>
		/// <value>The name of the member.</value>
		public abstract string Name {
			get;
		}

		/// <summary>Gets the type of the member.</summary>
		/// <value>The type of the member.</value>
		public abstract ShaderReflectionType Type {
			get;
		}
	}

	/// <summary>Class to encapsulate a named member of a shader reflection type.</summary>
	internal class ShaderReflectionTypeNamedMember : ShaderReflectionTypeMember {
		/// <summary>The member name.</summary>
		protected string name;
		/// <summary>The member type.</summary>
		protected ShaderReflectionType type;

		/// <summary>Gets the name of the member.</summary>
		/// <value>The name of the member.</value>
		public override string Name {
			get {
				return this.name;
			}
		}

		/// <summary>Gets the type of the member.</summary>
		/// <value>The type of the member.</value>
		public override ShaderReflectionType Type {
			get {
				return this.type;
			}
		}
	}

	#endregion Shader Types Members
}
