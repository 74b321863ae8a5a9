namespace DirectX
{
    /// <summary>
    /// A user-defined type encapsulating the intersect information.
    /// </summary>
    public struct TriangleIntersect
    {
        /// <summary>
        /// Set only by the constructor and exposed through getters alone, so a value never changes
        /// after creation.
        /// </summary>
        private float u;
        private float v;
        private float distance;

        /// <summary>
        /// Initializes a new instance of the <see cref="TriangleIntersect"/> with the given parameters.
        /// </summary>
        /// <param name="u">Barycentric U-coordinate of intersect</param>
        /// <param name="v">Barycentric V-coordinate of intersect</param>
        /// <param name="distance">Distance along the ray to the intersect</param>
        public TriangleIntersect(float u, float v, float distance)
        {
            this.u = u;
            this.v = v;
            this.distance = distance;
        }

        /// <summary>
        /// Gets U
        /// </summary>
        public float U { get { return u; } }
        /// <summary>
        /// Gets V
        /// </summary>
        public float V { get { return v; } }
        /// <summary>
        /// Gets Distance
        /// </summary>
        public float Distance { get { return distance; } }
    }

    /// <summary>
    /// A user-defined type encapsulating triangle.
    /// </summary>
    public class Triangle
    {
        /// <summary>
        /// Protected with no public accessor. After the parameterless constructor all three keep
        /// default values until a subclass sets them.
        /// </summary>
        protected Float3 p0;
        protected Float3 p1;
        protected Float3 p2;


        /// <summary>
        /// Initializes a new instance of the <see cref="Triangle"/> with the given parameters.
        /// </summary>
        /// <param name="p0">vertex position</param>
        /// <param name="p1">vertex position</param>
        /// <param name="p2">vertex position</param>
        public Triangle(Float3 p0, Float3 p1, Float3 p2)
        {
            // Vertices are stored as given. Nothing checks that they are distinct or form a
            // non-degenerate triangle.
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Triangle"/>.
        /// </summary>
        public Triangle()
        {
        }
    }
}
