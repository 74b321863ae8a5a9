using System.Runtime.InteropServices;

namespace DirectX.Direct3D10 {
	/// <summary>Defines an influence for a bone.</summary>
	public struct Influence {
		/// <summary>The bone index.</summary>
		private int index;
		/// <summary>The weight for this influence.</summary>
		private float weight;

		/// <summary>Creates a <see cref="DirectX.Direct3D10.Influence" />.</summary>
		/// <param name="index">The influence index.</param>
		/// <param name="weight">The influence weight.</param>
		public Influence( int index, float weight ) {
			// No checks are made here, so any index and weight, including negative ones, are
			// stored as given.
			this.index	= index;
			this.weight	= weight;
		}

		/// <summary>Gets or sets the influence index.</summary>
		/// <value>The influence index.</value>
		public int Index {
			get {
				return this.index;
			}
			set {
				this.index = value;
			}
		}

		/// <summary>Gets or sets the influence weight.</summary>
		/// <value>The influence weight.</value>
		public float Weight {
			get {
				return this.weight;
			}
			set {
				this.weight = value;
			}
		}
	}

	/// <summary>Defines a skinning channel.</summary>
	public struct SkinningChannel {
		private int		sourceOffset;
		private int		destinationOffset;

		private bool	isNormal;

		/// <summary>Gets or sets an offset from the beginning of the source vertex, in bytes.</summary>
		/// <value>The source vertex offset.</value>
		public int SourceOffset {
			get {
				return this.sourceOffset;
			}
			set {
				this.sourceOffset = value;
			}
		}

		/// <summary>Gets or sets an offset from the beginning of the destination vertex, in bytes.</summary>
		/// <value>The destination vertex offset.</value>
		public int DestinationOffset {
			get {
				return this.destinationOffset;
			}
			set {
				this.destinationOffset = value;
			}
		}

		/// <summary>Gets or sets whether to a To normalize the provided destination.</summary>
		/// <value>True to normalize the provided destination.</value>
		public bool IsNormal {
			// Marshal the flag as a single byte rather than the default four-byte BOOL.
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get {
				return this.isNormal;
			}
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set {
				this.isNormal = value;
			}
		}
	}

	/// <summary>Provides access to the influence for a bone.</summary>
	public class SkinInfoBoneInfluence {
		protected SkinInfo	skininfo;
		protected int		boneId;
		protected int		id;

		/// <summary>
		/// Holds only the owner and two indices and copies no native data, so it follows whatever
		/// the owning SkinInfo currently holds.
		/// </summary>
		internal SkinInfoBoneInfluence( SkinInfo skininfo, int boneId, int id ) {
			this.skininfo	= skininfo;
			this.boneId		= boneId;
			this.id			= id;
		}
	}

	/// <summary>Provides access to a collection of influences for a bone.</summary>
	public class SkinInfoBoneInfluenceCollection {
		protected SkinInfo	skininfo;
		protected int		boneId;

		/// <summary>Gets a <see cref="DirectX.Direct3D10.SkinInfoBoneInfluence" />.</summary>
		/// <value>Influence for a bone.</value>
		public SkinInfoBoneInfluence this[int index] {
			get {
				// A new object is built on every access, and the index is not checked against any
				// count. Two reads of the same index give distinct but equivalent objects.
				return new SkinInfoBoneInfluence( skininfo, boneId, index );
			}
		}

		internal SkinInfoBoneInfluenceCollection( SkinInfo skininfo, int boneId ) {
			this.skininfo	= skininfo;
			this.boneId		= boneId;
		}
	}

	/// <summary>Provides access to information for a bone.</summary>
	public class SkinInfoBone {
		protected SkinInfo	skininfo;
		protected int		id;

		/// <summary>Gets a collection of influences for bones.</summary>
		/// <value>A collection of influences for bones.</value>
		public SkinInfoBoneInfluenceCollection Influences {
			get {
				// A fresh collection is created on each read and holds only this bone's id.
				return new SkinInfoBoneInfluenceCollection( skininfo, id );
			}
		}

		internal SkinInfoBone( SkinInfo skininfo, int id ) {
			this.skininfo	= skininfo;
			this.id			= id;
		}
	}

	/// <summary>Provides access to a skininfo bones collection.</summary>
	public class SkinInfoBoneCollection {
		protected SkinInfo	skininfo;

		public SkinInfoBone this[int index] {
			get {
				// The index is not range-checked here, and each access allocates a new wrapper.
				return new SkinInfoBone( skininfo, index );
			}
		}

		internal SkinInfoBoneCollection( SkinInfo skininfo ) {
			this.skininfo = skininfo;
		}
	}

	/// <summary>Provides access to information for a vertex.</summary>
	public class SkinInfoVertexCollection {
		protected SkinInfo	skininfo;

		internal SkinInfoVertexCollection( SkinInfo skininfo ) {
			this.skininfo = skininfo;
		}
	}

	/// <summary>Provides access to skinning-related information.</summary>
	public partial class SkinInfo : System.IDisposable {
		unsafe protected ID3DX10SkinInfo* pSkinInfo;

		/// <summary>Gets a collection for bone.</summary>
		/// <value>A collection for bone.</value>
		public SkinInfoBoneCollection Bones {
			// Each read allocates a new view over this object. Views keep pointing at this
			// SkinInfo even after it has been disposed.
			get {
				return new SkinInfoBoneCollection( this );
			}
		}

		/// <summary>Gets a collection for vertex.</summary>
		/// <value>A collection for vertex.</value>
		public SkinInfoVertexCollection Vertices {
			get {
				return new SkinInfoVertexCollection( this );
			}
		}

		unsafe internal ID3DX10SkinInfo* D3D10SkinInfo {
			get {
				return pSkinInfo;
			}
		}

		/// <summary>Releases unmanaged resources and performs other cleanup operations before the <see cref="DirectX.Direct3D10.SkinInfo" /> object is reclaimed by the garbage collector.</summary>
		protected virtual unsafe void Dispose( bool disposing ) {
			// The null check and reset make Dispose idempotent, so a second call releases nothing.
			if( pSkinInfo != null ) {
				((IUnknown*)pSkinInfo)->Release();
				pSkinInfo = null;
			}
		}
		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
