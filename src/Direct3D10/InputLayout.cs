using System.Runtime.InteropServices;

namespace DirectX.Direct3D10 {
	/// <summary>Describes one element in the input-assembler stage.</summary>
	public class InputElement {
		private string semanticName;
		private int semanticIndex;
		private DirectX.GraphicsInfrastructure.Format format;
		private int inputSlot;
		private int alignedByteOffset;
		private InputClassification inputSlotClass;
		private int instanceDataStepRate;

		/// <summary>Creates a <see cref="DirectX.Direct3D10.InputElement" />.</summary>
		/// <param name="desc">Pointer to a description of a single element for the input-assembler stage.</param>
		internal unsafe InputElement( D3D10_INPUT_ELEMENT_DESC* desc ) {
			// The native string is copied into a managed string. The element keeps no pointer into
			// desc.
			System.IntPtr semanticName = new System.IntPtr( desc->SemanticName );
			this.semanticName		= Marshal.PtrToStringAnsi( semanticName );
			this.semanticIndex		= (int)					desc->SemanticIndex;
			this.format				= (DirectX.GraphicsInfrastructure.Format)	desc->Format;
			this.inputSlot			= (int)					desc->InputSlot;
			this.alignedByteOffset	= (int)					desc->AlignedByteOffset;
			this.inputSlotClass		= (InputClassification)	desc->InputSlotClass;
			this.instanceDataStepRate= (int)				desc->InstanceDataStepRate;
		}

		/// <summary>Creates a <see cref="DirectX.Direct3D10.InputElement" />.</summary>
		/// <param name="semanticName">The semantic name of the element in the input-assembler stage that this structure is describing, such as "POSITION".</param>
		/// <param name="semanticIndex">The semantic index. Semantic names may be repeated so this current semantic index distinguishes between same semantic names. For example, a texture coordinate could have a semantic name of "TEXCOORD" and semantic indices 0, 1 and 2.</param>
		/// <param name="format">The data type of the element data.</param>
		/// <param name="inputSlot">An integer value that identifies the input-assembler (see input slot). Valid values between 0 and 15.</param>
		/// <param name="alignedByteOffset">Optional. Offset (in bytes) from the start of the vertex. Use <see cref="DirectX.Direct3D10.InputElement.AppendAligned" /> for convenient alignment. If this value is omitted (as done by the helper structure), the offset is assumed to be appended to the end of the previous element.</param>
		/// <param name="inputSlotClass">The <see cref="DirectX.Direct3D10.InputClassification" /> type value, which identifies the input data class for a single input slot.</param>
		/// <param name="instanceDataStepRate">The number of instances to draw using the same per-instance data before advancing in the buffer by one element. This value must be 0 for an element that contains per-vertex data.</param>
		public InputElement( string semanticName, int semanticIndex, DirectX.GraphicsInfrastructure.Format format, int inputSlot, int alignedByteOffset, InputClassification inputSlotClass, int instanceDataStepRate ) {
			// Values are stored as given, with no range check on inputSlot or the step rate.
			this.semanticName		= semanticName;
			this.semanticIndex		= semanticIndex;
			this.format				= format;
			this.inputSlot			= inputSlot;
			this.alignedByteOffset	= alignedByteOffset;
			this.inputSlotClass		= inputSlotClass;
			this.instanceDataStepRate= instanceDataStepRate;
		}

		/// <summary>Gets the semantic name of the element in the input-assembler stage that this structure is describing, such as "POSITION".</summary>
		/// <value>The semantic name of the element in the input-assembler stage that this structure is describing, such as "POSITION".</value>
		public string SemanticName {
			get {
				return semanticName;
			}
		}

		/// <summary>Gets the semantic index. Semantic names may be repeated so this current semantic index distinguishes between same semantic names. For example, a texture coordinate could have a semantic name of "TEXCOORD" and semantic indices 0, 1 and 2.</summary>
		/// <value>The semantic index. Semantic names may be repeated so this current semantic index distinguishes between same semantic names. For example, a texture coordinate could have a semantic name of "TEXCOORD" and semantic indices 0, 1 and 2.</value>
		public int SemanticIndex {
			get {
				return semanticIndex;
			}
		}

		/// <summary>Gets the data type of the element data.</summary>
		/// <value>The data type of the element data.</value>
		public DirectX.GraphicsInfrastructure.Format Format {
			get {
				return this.format;
			}
		}

		/// <summary>Gets an integer value that identifies the input-assembler (see input slot). Valid values between 0 and 15.</summary>
		/// <value>An integer value that identifies the input-assembler (see input slot). Valid values between 0 and 15.</value>
		public int InputSlot {
			get {
				return inputSlot;
			}
		}

		/// <summary>Gets the offset (in bytes) from the start of the vertex. Use <see cref="DirectX.Direct3D10.AppendAligned" /> for convenient alignment. If this value is omitted (as done by the helper structure), the offset is assumed to be appended to the end of the previous element.</summary>
		/// <value>The offset (in bytes) from the start of the vertex. Use <see cref="DirectX.Direct3D10.AppendAligned" /> for convenient alignment. If this value is omitted (as done by the helper structure), the offset is assumed to be appended to the end of the previous element.</value>
		public int AlignedByteOffset {
			get {
				return alignedByteOffset;
			}
		}

		/// <summary>Gets the <see cref="DirectX.Direct3D10.InputClassification" /> type value, which identifies the input data class for a single input slot.</summary>
		/// <value>The <see cref="DirectX.Direct3D10.InputClassification" /> type value, which identifies the input data class for a single input slot.</value>
		public InputClassification InputSlotClass {
			get {
				return inputSlotClass;
			}
		}

		/// <summary>Gets the number of instances to draw using the same per-instance data before advancing in the buffer by one element. This value must be 0 for an element that contains per-vertex data.</summary>
		/// <value>The number of instances to draw using the same per-instance data before advancing in the buffer by one element. This value must be 0 for an element that contains per-vertex data.</value>
		public int InstanceDataStepRate {
			get {
				return instanceDataStepRate;
			}
		}

		/// <summary>Convert managed structure to unmanaged.</summary>
		/// <param name="desc">Pointer to a description of a single element for the input-assembler stage.</param>
		unsafe internal void Fill( D3D10_INPUT_ELEMENT_DESC* desc ) {
			// Fill allocates a CoTaskMem ANSI copy and never frees it. desc holds the only
			// pointer, so whoever passes desc to the device must release it with
			// Marshal.FreeCoTaskMem afterwards.
			System.IntPtr semanticName = Marshal.StringToCoTaskMemAnsi( this.semanticName );
			desc->SemanticName			= (sbyte*) semanticName;
			desc->SemanticIndex			= (uint) this.semanticIndex;
			// Plain casts, so Format and InputClassification values must share the native
			// numbering.
			desc->Format				= (DXGI_FORMAT) this.format;
			desc->InputSlot				= (uint) this.inputSlot;
			desc->AlignedByteOffset		= (uint) this.alignedByteOffset;
			desc->InputSlotClass		= (int) this.inputSlotClass;
			desc->InstanceDataStepRate	= (uint) this.instanceDataStepRate;
		}
	}

	/// <summary>
	/// Marks a layout field with its per-instance step rate. Convert reads it through GetStepRate.
	/// </summary>
	internal class InstanceDataStepRateAttribute : System.Attribute {
		private int stepRate;

		public InstanceDataStepRateAttribute( int stepRate ) {
			this.stepRate = stepRate;
		}

		public int StepRate {
			get {
				return stepRate;
			}
		}

		/// <summary>Gets step rate for specified member.</summary>
		/// <param name="info">Information describing an attribute used to label an assemblies fields.</param>
		/// <returns>Step rate for the member.</returns>
		static internal int GetStepRate( System.Reflection.FieldInfo info ) {
			// The cast to object forces a reference comparison, bypassing the == operator that
			// FieldInfo defines.
			if( (object) info == null ) {
				throw new System.ArgumentNullException();
			}

			// Inherited attributes are included. Any count other than exactly one returns 0, which
			// Convert treats as per-vertex data.
			object[] attribs = info.GetCustomAttributes( typeof(InstanceDataStepRateAttribute), true );
			if( attribs.Length != 1 ) {
				return 0;
			}

			return ((InstanceDataStepRateAttribute)attribs[0]).StepRate;
		}
	}

	/// <summary>Represents a format mapping and alignment of input layout.</summary>
	public class InputLayout : DeviceChild {
		/// <summary>Creates a <see cref="DirectX.Direct3D10.InputLayout" />.</summary>
		/// <param name="pInputLayout">Unmanaged pointer to an input layout buffer.</param>
		unsafe internal InputLayout( ID3D10InputLayout* pInputLayout )
		 : base( (ID3D10DeviceChild*)pInputLayout ) {
		}

		/// <summary>
		/// Reinterprets the interface held by the base. Valid only while that pointer is set.
		/// </summary>
		unsafe internal ID3D10InputLayout* D3D10InputLayout {
			get {
				return (ID3D10InputLayout*) pUnknown;
			}
		}

		/// <summary>Gets a <see cref="DirectX.Direct3D10.InputLayout" /> object of a <c>ID3D10InputLayout</c> interface.</summary>
		/// <param name="pInputLayout">Unmanaged pointer to an input layout buffer.</param>
		/// <returns><see cref="DirectX.Direct3D10.InputLayout" /> object associated to the provided <c>ID3D10InputLayout</c> interface.</returns>
		static unsafe internal InputLayout FindInputLayout( ID3D10InputLayout* pInputLayout ) {
			// A null interface maps to null. Otherwise one managed wrapper per native pointer is
			// kept through FindWrapper and RegisterShadow.
			if( pInputLayout == null ) {
				return null;
			}

			InputLayout inputLayout =
						(InputLayout) DirectXObject.FindWrapper( (IUnknown*) pInputLayout );

			if( inputLayout == null ) {
				inputLayout = new InputLayout( pInputLayout );
				inputLayout.RegisterShadow();
			}

			return inputLayout;
		}

		/// <summary>Converts a <c>System.Reflection.FieldInfo</c> to a <see cref="DirectX.Direct3D10.InputElement" />.</summary>
		/// <param name="field">A field in a class, describing a <see cref="DirectX.Direct3D10.InputElement" />.</param>
		/// <param name="element">Unmanaged pointer to a <see cref="DirectX.Direct3D10.InputElement" />.</param>
		/// <param name="slot">Input assembler element slot id.</param>
		/// <param name="rOffset">Offset from the begining of the slot buffer.</param>
		unsafe protected void Convert( System.Reflection.FieldInfo field, D3D10_INPUT_ELEMENT_DESC* element, int slot, int* rOffset ) {
			// Only value types are accepted, because the element's size comes from Marshal.SizeOf
			// on the field type.
			if( !field.FieldType.IsValueType ) {
				throw new System.ArgumentException();
			}

			// The field name becomes the semantic name, and the semantic index is always 0. The
			// CoTaskMem copy is left for the caller to free after the native call.
			System.IntPtr semanticName = Marshal.StringToCoTaskMemAnsi( field.Name ); 
			element->SemanticName = (sbyte*) semanticName;
			element->SemanticIndex = 0;
			element->Format = DirectX.GraphicsInfrastructure.FormatAttribute.GetUnmanagedFormatForType( field.FieldType );
			element->InputSlot = (uint) slot;
			// rOffset is a running byte offset into the slot. A 12-byte field followed by an
			// 8-byte field gets offsets 0 and 12, leaving *rOffset at 20.
			element->AlignedByteOffset = (uint) *rOffset;
			int stepRate = InstanceDataStepRateAttribute.GetStepRate( field );
			element->InstanceDataStepRate = (uint) stepRate;
			// A nonzero step rate means per-instance data and zero means per-vertex data. This
			// keeps per-vertex elements at a step rate of 0.
			element->InputSlotClass = (int)( stepRate != 0 ? InputClassification.PerInstanceData : InputClassification.PerVertexData );
			*rOffset += Marshal.SizeOf( field.FieldType );
		}
	}
}
