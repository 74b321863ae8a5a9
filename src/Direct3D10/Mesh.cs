using System.Runtime.InteropServices;

namespace DirectX.Direct3D10 {
	/// <summary>Base class for buffers that belong to a <see cref="DirectX.Direct3D10.Mesh" /> object.</summary>
	internal partial class MeshBuffer : IMapableResource, System.IDisposable {
		unsafe protected ID3DX10MeshBuffer* pBuffer;

		/// <summary>Creates a mesh buffer.</summary>
		/// <param name="pBuffer">Unmanaged pointer to <c>ID3DX10MeshBuffer</c> interface.</param>
		unsafe public MeshBuffer( ID3DX10MeshBuffer* pBuffer ) {
			// The pointer is stored as given. This constructor does not call AddRef.
			this.pBuffer = pBuffer;
		}

		/// <summary>Gets a pointer to the memory for reading or writing.</summary>
		/// <param name="mapped">Unmanaged pointer to a mapped resource buffer.</param>
		/// <param name="subresource">A zero-based index that identifies which subresource, or which texture if this is a texture resource. To get the index number of a subresource, see <see cref="T:DirectX.Direct3D10.Resource.CalculateSubResourceIndex" />.</param>
		/// <param name="mode">A <see cref="DirectX.Direct3D10.ResourceMapMode" /> that specifies the CPU's read and write permissions for a resource. Note that staging resources do not support <see cref="DirectX.Direct3D10.ResourceMapMode.WriteDiscard" />.</param>
		public virtual void Map( MappedResource mapped, int subresource, ResourceMapMode mode ) {
			// On this class Map always throws InvalidCallException unless a subclass overrides it.
			throw new InvalidCallException();
		}

		/// <summary>Rank of this collection. That is the amount of dimensions.</summary>
		/// <value>Rank of this collection. That is the amount of dimensions.</value>
		public virtual int Rank {
			get {
				return 1;
			}
		}

		protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing ) {
			if( disposing ) {
				DisposeManagedResources();
			} else {
				ReleaseUnmanagedResources();
			}
		}

		public void Dispose() {
			Dispose(true);
			// After Dispose(true) the finalizer is suppressed, so the false path runs only when
			// Dispose was never called.
			System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>Defines a contiguous set of faces that have the same attribute ID in an abstraction used to represent a mesh object.</summary>
	public struct AttributeRange {
		/// <summary>
		/// Mutable struct: properties set on a copy, such as one read from an array or another
		/// property, do not change the original. No field is validated.
		/// </summary>
		private int id;
		private int faceStart;
		private int faceCount;
		private int vertexStart;
		private int vertexCount;

		/// <summary>Constructs an attribute range instance.</summary>
		/// <param name="id">Attribute ID.</param>
		/// <param name="faceStart">The beginning face of this range.</param>
		/// <param name="faceCount">The face count for this range.</param>
		/// <param name="vertexStart">The beginning vertex of this range.</param>
		/// <param name="vertexCount">The vertex count for this range.</param>
		public AttributeRange( int id, int faceStart, int faceCount, int vertexStart, int vertexCount ) {
			this.id		= id;
			this.faceStart		= faceStart;
			this.faceCount		= faceCount;
			this.vertexStart	= vertexStart;
			this.vertexCount	= vertexCount;
		}

		/// <summary>Gets or sets the attribute ID.</summary>
		/// <value>The attribute ID.</value>
		public int Id {
			get {
				return this.id;
			}
			set {
				this.id = value;
			}
		}

		/// <summary>Gets or sets the beginning face of this range.</summary>
		/// <value>The beginning face of this range.</value>
		public int FaceStart {
			get {
				return this.faceStart;
			}
			set {
				this.faceStart = value;
			}
		}

		/// <summary>Gets or sets the face count for this range.</summary>
		/// <value>The face count for this range.</value>
		public int FaceCount {
			get {
				return this.faceCount;
			}
			set {
				this.faceCount = value;
			}
		}

		/// <summary>Gets or sets the beginning vertex of this range.</summary>
		/// <value>The beginning vertex of this range.</value>
		public int VertexStart {
			get {
				return this.vertexStart;
			}
			set {
				this.vertexStart = value;
			}
		}

		/// <summary>Gets or sets the vertex count for this range.</summary>
		/// <value>The vertex count for this range.</value>
		public int VertexCount {
			get {
				return this.vertexCount;
			}
			set {
				this.vertexCount = value;
			}
		}
	}

	/// <summary>Defines the results of looking up whether a ray intersects a mesh.</summary>
	public struct MeshIntersect {
		int face;
		float u;
		float v;
		float distance;

		/// <summary>Constructs <see cref="DirectX.Direct3D10.MeshIntersect" />.</summary>
		/// <param name="face">Zero-based index of the face that was hit.</param>
		/// <param name="u">Barycentric hit coordinates U.</param>
		/// <param name="v">Barycentric hit coordinates V.</param>
		/// <param name="distance">Distance to the hit.</param>
		internal MeshIntersect( int face, float u, float v, float distance ) {
			this.face		= face;
			this.u			= u;
			this.v			= v;
			this.distance	= distance;
		}

		/// <summary>Constructs a <see cref="DirectX.Direct3D10.MeshIntersect" />.</summary>
		/// <param name="rInfo">Unmanaged pointer to <c>D3DX10_INTERSECT_INFO</c>.</param>
		unsafe internal MeshIntersect( _D3DX10_INTERSECT_INFO* rInfo ) {
			// Reads D3DX10_INTERSECT_INFO by fixed byte offsets: face as a 32-bit int at 0, then
			// U, V and distance as floats at 4, 8 and 12. Set repeats these offsets, so the two
			// must change together.
			this.face		= *(int*)	rInfo;
			this.u			= *(float*)	((byte*)rInfo+4);
			this.v			= *(float*)	((byte*)rInfo+8);
			this.distance	= *(float*)	((byte*)rInfo+12);
		}

		/// <summary>Set a <see cref="DirectX.Direct3D10.MeshIntersect" />.</summary>
		/// <param name="rInfo">Unmanaged pointer to <c>D3DX10_INTERSECT_INFO</c>.</param>
		unsafe internal void Set( _D3DX10_INTERSECT_INFO* rInfo ) {
			// Overwrites every field of an existing instance from the native record, using the
			// same offsets as the constructor.
			this.face		= *(int*)	rInfo;
			this.u			= *(float*)	((byte*)rInfo+4);
			this.v			= *(float*)	((byte*)rInfo+8);
			this.distance	= *(float*)	((byte*)rInfo+12);
		}

		/// <summary>Gets zero-based index of the face that was hit.</summary>
		/// <value>Zero-based index of the face that was hit.</value>
		public int Face {
			get {
				return this.face;
			}
		}

		/// <summary>Gets barycentric hit coordinates U.</summary>
		/// <value>Barycentric hit coordinates U.</value>
		public float U {
			get {
				return this.u;
			}
		}

		/// <summary>Gets barycentric hit coordinates V.</summary>
		/// <value>Barycentric hit coordinates V.</value>
		public float V {
			get {
				return this.v;
			}
		}

		/// <summary>Gets distance to the hit.</summary>
		/// <value>Distance to the hit.</value>
		public float Distance {
			get {
				return this.distance;
			}
		}
	}

	/// <summary>Providesd access to the buffer piece a managed vertex buffer collection of a <see cref="DirectX.Direct3D10.Mesh" /> object.</summary>
	public class MeshVertexBuffer : IMapableResource {
		protected Mesh mesh;
		protected int id;

		/// <summary>Unmaps a subresource.</summary>
		/// <param name="mapped">Unmanaged pointer to a mapped resource buffer.</param>
		public virtual void Unmap( MappedResource mapped ) {
			// Delegates to the resource recorded in mapped. This buffer's own mesh reference is
			// not used.
			mapped.Resource.Unmap( mapped );
		}

		/// <summary>Rank of this collection. That is the amount of dimensions.</summary>
		/// <value>Rank of this collection. That is the amount of dimensions.</value>
		public virtual int Rank {
			get {
				return 1;
			}
		}

		/// <summary>Creates a managed vertex buffer collection.</summary>
		/// <param name="mesh">Managed pointer to a <see cref="DirectX.Direct3D10.Mesh" />.</param>
		/// <param name="id">Buffer id.</param>
		internal MeshVertexBuffer( Mesh mesh, int id ) {
			this.mesh = mesh;
			// id selects which of the mesh's vertex buffers this object stands for.
			this.id = id;
		}
	}

	/// <summary>Providesd access to the buffer piece a managed index buffer of a <see cref="DirectX.Direct3D10.Mesh" /> object.</summary>
	public class MeshIndexBuffer : IMapableResource {
		protected Mesh mesh;

		/// <summary>Unmaps a subresource.</summary>
		/// <param name="mapped">Unmanaged pointer to a mapped resource buffer.</param>
		public virtual void Unmap( MappedResource mapped ) {
			mapped.Resource.Unmap( mapped );
		}

		/// <summary>Rank of this collection. That is the amount of dimensions.</summary>
		/// <value>Rank of this collection. That is the amount of dimensions.</value>
		public virtual int Rank {
			get {
				return 1;
			}
		}

		/// <summary>Creates a managed indes buffer.</summary>
		/// <param name="mesh">Managed pointer to a <see cref="DirectX.Direct3D10.Mesh" />.</param>
		internal MeshIndexBuffer( Mesh mesh ) {
			this.mesh = mesh;
		}
	}

	/// <summary>Providesd access to the buffer piece a managed adjacency buffer of a <see cref="DirectX.Direct3D10.Mesh" /> object.</summary>
	public class MeshAdjacencyBuffer : IMapableResource {
		protected Mesh mesh;

		/// <summary>Unmaps a subresource.</summary>
		/// <param name="mapped">Unmanaged pointer to a mapped resource buffer.</param>
		public virtual void Unmap( MappedResource mapped ) {
			mapped.Resource.Unmap( mapped );
		}

		/// <summary>Rank of this collection. That is the amount of dimensions.</summary>
		/// <value>Rank of this collection. That is the amount of dimensions.</value>
		public virtual int Rank {
			get {
				return 1;
			}
		}

		/// <summary>Creates a managed adjacency buffer.</summary>
		/// <param name="mesh">Managed pointer to a <see cref="DirectX.Direct3D10.Mesh" />.</param>
		internal MeshAdjacencyBuffer( Mesh mesh ) {
			this.mesh = mesh;
		}
	}

	/// <summary>Providesd access to the buffer piece a managed attribute buffer of a <see cref="DirectX.Direct3D10.Mesh" /> object.</summary>
	public class MeshAttributeBuffer : IMapableResource {
		protected Mesh mesh;

		/// <summary>Unmaps a subresource.</summary>
		/// <param name="mapped">Unmanaged pointer to a mapped resource buffer.</param>
		public virtual void Unmap( MappedResource mapped ) {
			mapped.Resource.Unmap( mapped );
		}

		/// <summary>Rank of this collection. That is the amount of dimensions.</summary>
		/// <value>Rank of this collection. That is the amount of dimensions.</value>
		public virtual int Rank {
			get {
				return 1;
			}
		}

		/// <summary>Creates a managed attribute buffer.</summary>
		/// <param name="mesh">Managed pointer to a <see cref="DirectX.Direct3D10.Mesh" />.</param>
		internal MeshAttributeBuffer( Mesh mesh ) {
			this.mesh = mesh;
		}
	}

	/// <summary>Providesd access to the buffer piece a managed point representation buffer of a <see cref="DirectX.Direct3D10.Mesh" /> object.</summary>
	public class MeshPointRepBuffer : IMapableResource {
		protected Mesh mesh;

		/// <summary>Unmaps a subresource.</summary>
		/// <param name="mapped">Unmanaged pointer to a mapped resource buffer.</param>
		public virtual void Unmap( MappedResource mapped ) {
			mapped.Resource.Unmap( mapped );
		}

		/// <summary>Rank of this collection. That is the amount of dimensions.</summary>
		/// <value>Rank of this collection. That is the amount of dimensions.</value>
		public virtual int Rank {
			get {
				return 1;
			}
		}

		/// <summary>Creates a managed point representation buffer.</summary>
		/// <param name="mesh">Managed pointer to a <see cref="DirectX.Direct3D10.Mesh" />.</param>
		internal MeshPointRepBuffer( Mesh mesh ) {
			this.mesh = mesh;
		}
	}

	/// <summary>Providesd access to the buffer pieces of a <see cref="DirectX.Direct3D10.Mesh" /> object.</summary>
	public class MeshVertexBufferCollection {
		protected Mesh mesh;

		/// <summary>Gets a managed vertes buffer collection.</summary>
		/// <value>A managed vertes buffer collection.</value>
		public MeshVertexBuffer this[int index] {
			get {
				// Each read allocates a new wrapper with no range check on index. Two reads of the
				// same index are different objects over the same mesh and index.
				return new MeshVertexBuffer( mesh, index );
			}
		}

		/// <summary>Creates a managed vertex buffer collection.</summary>
		/// <param name="mesh">Managed pointer to a <see cref="DirectX.Direct3D10.Mesh" />.</param>
		internal MeshVertexBufferCollection( Mesh mesh ) {
			this.mesh = mesh;
		}
	}

	/// <summary>Encapsulates members to manage mesh objects.</summary>
	public partial class Mesh : System.IDisposable {
		unsafe protected ID3DX10Mesh* pMesh;

		/// <summary>Gets a managed index buffer collection.</summary>
		/// <value>A managed index buffer collection.</value>
		public MeshIndexBuffer IndexBuffer {
			get {
				// Every get of these buffer properties builds a fresh wrapper. Keep the result if
				// it is used repeatedly.
				return new MeshIndexBuffer( this );
			}
		}

		/// <summary>Gets a managed adjacency buffer collection.</summary>
		/// <value>A managed adjacency buffer collection.</value>
		public MeshAdjacencyBuffer AdjacencyBuffer {
			get {
				return new MeshAdjacencyBuffer( this );
			}
		}

		/// <summary>Gets a managed attribute buffer collection.</summary>
		/// <value>A managed attribute buffer collection.</value>
		public MeshAttributeBuffer AttributeBuffer {
			get {
				return new MeshAttributeBuffer( this );
			}
		}

		/// <summary>Gets a managed point representation buffer collection.</summary>
		/// <value>A managed point representation buffer collection.</value>
		public MeshPointRepBuffer PointRepBuffer {
			get {
				return new MeshPointRepBuffer( this );
			}
		}

		/// <summary>Gets a managed vertes buffer collections.</summary>
		/// <value>A managed vertes buffer collections.</value>
		public MeshVertexBufferCollection VertexBuffers {
			get {
				return new MeshVertexBufferCollection( this );
			}
		}

		unsafe internal ID3DX10Mesh* D3D10Mesh {
			get {
				// Returns the stored pointer as it is, without AddRef.
				return pMesh;
			}
		}

		/// <summary>Releases unmanaged resources and performs other cleanup operations before the <see cref="DirectX.Direct3D10.Mesh" /> object is reclaimed by the garbage collector.</summary>
		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
