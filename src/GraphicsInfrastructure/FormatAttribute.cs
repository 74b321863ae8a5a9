using System;
using System.Reflection;

namespace DirectX.GraphicsInfrastructure
{
    /// <summary>
    /// This attribute ties a pixel struct to the Format value that GetUnmanagedFormatForType
    /// reports for it.
    /// </summary>
    internal class FormatAttribute : Attribute
    {
        private Format format;

        public FormatAttribute(Format format)
        {
            this.format = format;
        }

        public Format Format { get { return format; } }

        /// <summary>
        /// Returns the native format for a type marked with FormatAttribute. A null type throws
        /// ArgumentNullException, and a type without exactly one match throws ArgumentException.
        /// </summary>
        internal static DXGI_FORMAT GetUnmanagedFormatForType(Type type)
        {
            if (type == null) throw new ArgumentNullException();

            // Passing true includes attributes inherited from base types.
            object[] attribs = type.GetCustomAttributes(
                typeof(FormatAttribute),
                true);
            if (attribs.Length != 1) throw new ArgumentException();

            Format format = ((FormatAttribute)attribs[0]).Format;
            // The cast keeps the number unchanged, so each Format member must equal its
            // DXGI_FORMAT value.
            return (DXGI_FORMAT)format;
        }

    }

    /// <summary>
    /// The format of R32G32B32A32.
    /// </summary>
    [Format(Format.R32G32B32A32Float)]
    public struct R32G32B32A32Float
    {
        /// <summary>
        /// The fields lie in declaration order with no padding: four 4-byte floats make 16 bytes
        /// per pixel. Reordering or adding fields breaks the match with the attributed format.
        /// </summary>
        private float r;
        private float g;
        private float b;
        private float a;

        /// <summary>
        /// Initializes a new instance of the <see cref="R32G32B32A32Float"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        /// <param name="A">The A.</param>
        public R32G32B32A32Float(float R, float G, float B, float A)
        {
            // Parameters are stored as given, with no clamping or range check.
            r = R; g = G; b = B; a = A;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public float R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public float G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public float B { get { return b; } set { b = value; } }
        /// <summary>
        /// Gets or sets the A.
        /// </summary>
        /// <value>The A.</value>
        public float A { get { return a; } set { a = value; } }
    }

    /// <summary>
    /// The format of R32G32B32A32-UInt.
    /// </summary>
    [Format(Format.R32G32B32A32UnsignedInteger)]
    public struct R32G32B32A32UnsignedInteger
    {
        /// <summary>
        /// There are four 4-byte uints in R, G, B, A order, 16 bytes per pixel. The field order
        /// must follow the channel order of the attributed format.
        /// </summary>
        private uint r;
        private uint g;
        private uint b;
        private uint a;

        /// <summary>
        /// Initializes a new instance of the <see cref="R32G32B32A32UnsignedInteger"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        /// <param name="A">The A.</param>
        public R32G32B32A32UnsignedInteger(uint R, uint G, uint B, uint A)
        {
            r = R; g = G; b = B; a = A;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public uint R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public uint G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public uint B { get { return b; } set { b = value; } }
        /// <summary>
        /// Gets or sets the A.
        /// </summary>
        /// <value>The A.</value>
        public uint A { get { return a; } set { a = value; } }
    }

    /// <summary>
    /// The format of R32G32B32A32-Int.
    /// </summary>
    [Format(Format.R32G32B32A32SignedInteger)]
    public struct R32G32B32A32SignedInteger
    {
        /// <summary>
        /// There are four 4-byte ints in R, G, B, A order, 16 bytes per pixel, and values are
        /// stored raw. The field order must follow the channel order of the attributed format.
        /// </summary>
        private int r;
        private int g;
        private int b;
        private int a;

        /// <summary>
        /// Initializes a new instance of the <see cref="R32G32B32A32SignedInteger"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        /// <param name="A">The A.</param>
        public R32G32B32A32SignedInteger(int R, int G, int B, int A)
        {
            r = R; g = G; b = B; a = A;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public int R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public int G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public int B { get { return b; } set { b = value; } }
        /// <summary>
        /// Gets or sets the A.
        /// </summary>
        /// <value>The A.</value>
        public int A { get { return a; } set { a = value; } }
    }

    /// <summary>
    /// The format of R32G32B32-Float.
    /// </summary>
    [Format(Format.R32G32B32Float)]
    public struct R32G32B32Float
    {
        /// <summary>
        /// There are three 4-byte floats and no alpha, so each pixel takes 12 bytes. Adding a field
        /// would change the size and break the match with the attributed format.
        /// </summary>
        private float r;
        private float g;
        private float b;

        /// <summary>
        /// Initializes a new instance of the <see cref="R32G32B32Float"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        public R32G32B32Float(float R, float G, float B)
        {
            r = R; g = G; b = B;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public float R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public float G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public float B { get { return b; } set { b = value; } }
    }

    /// <summary>
    /// The format of R32G32B32-UInt.
    /// </summary>
    [Format(Format.R32G32B32UnsignedInteger)]
    public struct R32G32B32UnsignedInteger
    {
        /// <summary>
        /// There are three 4-byte uints and no alpha, 12 bytes per pixel. The field order must
        /// follow the channel order of the attributed format.
        /// </summary>
        private uint r;
        private uint g;
        private uint b;

        /// <summary>
        /// Initializes a new instance of the <see cref="R32G32B32UnsignedInteger"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        public R32G32B32UnsignedInteger(uint R, uint G, uint B)
        {
            r = R; g = G; b = B;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public uint R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public uint G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public uint B { get { return b; } set { b = value; } }
    }

    /// <summary>
    /// The format of R32G32B32-Int.
    /// </summary>
    [Format(Format.R32G32B32SignedInteger)]
    public struct R32G32B32SignedInteger
    {
        /// <summary>
        /// There are three 4-byte ints and no alpha, 12 bytes per pixel. The field order must
        /// follow the channel order of the attributed format.
        /// </summary>
        private int r;
        private int g;
        private int b;

        /// <summary>
        /// Initializes a new instance of the <see cref="R32G32B32SignedInteger"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        public R32G32B32SignedInteger(int R, int G, int B)
        {
            r = R; g = G; b = B;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public int R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public int G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public int B { get { return b; } set { b = value; } }
    }

    /// <summary>
    /// The format of R16G16B16A16-Normalized.
    /// </summary>
    [Format(Format.R16G16B16A16UnsignedNormalized)]
    public struct R16G16B16A16UnsignedNormalized
    {
        /// <summary>
        /// The ushort values are raw UNORM codes: 0 reads as 0.0 and 65535 as 1.0, so 32768 reads
        /// as about 0.5. There are four channels, 8 bytes per pixel.
        /// </summary>
        private ushort r;
        private ushort g;
        private ushort b;
        private ushort a;

        /// <summary>
        /// Initializes a new instance of the <see cref="R16G16B16A16UnsignedNormalized"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        /// <param name="A">The A.</param>
        public R16G16B16A16UnsignedNormalized(ushort R, ushort G, ushort B, ushort A)
        {
            // Callers pass raw codes; nothing here converts from float.
            r = R; g = G; b = B; a = A;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public ushort R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public ushort G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public ushort B { get { return b; } set { b = value; } }
        /// <summary>
        /// Gets or sets the A.
        /// </summary>
        /// <value>The A.</value>
        public ushort A { get { return a; } set { a = value; } }
    }

    /// <summary>
    /// The format of R16G16B16A16-UInt.
    /// </summary>
    [Format(Format.R16G16B16A16UnsignedInteger)]
    public struct R16G16B16A16UnsignedInteger
    {
        /// <summary>
        /// The ushort values are plain integers with no normalizing. There are four channels, 8
        /// bytes per pixel.
        /// </summary>
        private ushort r;
        private ushort g;
        private ushort b;
        private ushort a;

        /// <summary>
        /// Initializes a new instance of the <see cref="R16G16B16A16UnsignedInteger"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        /// <param name="A">The A.</param>
        public R16G16B16A16UnsignedInteger(ushort R, ushort G, ushort B, ushort A)
        {
            r = R; g = G; b = B; a = A;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public ushort R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public ushort G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public ushort B { get { return b; } set { b = value; } }
        /// <summary>
        /// Gets or sets the A.
        /// </summary>
        /// <value>The A.</value>
        public ushort A { get { return a; } set { a = value; } }
    }

    /// <summary>
    /// The format of R16G16B16A16-Signed-Normalized.
    /// </summary>
    [Format(Format.R16G16B16A16SignedNormalized)]
    public struct R16G16B16A16SignedNormalized
    {
        /// <summary>
        /// The short values are raw SNORM codes: 32767 reads as 1.0, and both -32767 and -32768
        /// read as -1.0. There are four channels, 8 bytes per pixel.
        /// </summary>
        private short r;
        private short g;
        private short b;
        private short a;

        /// <summary>
        /// Initializes a new instance of the <see cref="R16G16B16A16SignedNormalized"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        /// <param name="A">The A.</param>
        public R16G16B16A16SignedNormalized(short R, short G, short B, short A)
        {
            // Callers pass raw codes; nothing here converts from float.
            r = R; g = G; b = B; a = A;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public short R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public short G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public short B { get { return b; } set { b = value; } }
        /// <summary>
        /// Gets or sets the A.
        /// </summary>
        /// <value>The A.</value>
        public short A { get { return a; } set { a = value; } }
    }

    /// <summary>
    /// The format of R16G16B16A16-Int.
    /// </summary>
    [Format(Format.R16G16B16A16SignedInteger)]
    public struct R16G16B16A16SignedInteger
    {
        /// <summary>
        /// The short values are plain signed integers with no normalizing. There are four channels,
        /// 8 bytes per pixel.
        /// </summary>
        private short r;
        private short g;
        private short b;
        private short a;

        /// <summary>
        /// Initializes a new instance of the <see cref="R16G16B16A16SignedInteger"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        /// <param name="B">The B.</param>
        /// <param name="A">The A.</param>
        public R16G16B16A16SignedInteger(short R, short G, short B, short A)
        {
            r = R; g = G; b = B; a = A;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public short R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public short G { get { return g; } set { g = value; } }
        /// <summary>
        /// Gets or sets the B.
        /// </summary>
        /// <value>The B.</value>
        public short B { get { return b; } set { b = value; } }
        /// <summary>
        /// Gets or sets the A.
        /// </summary>
        /// <value>The A.</value>
        public short A { get { return a; } set { a = value; } }
    }

    /// <summary>
    /// The format of R32G32-Float.
    /// </summary>
    [Format(Format.R32G32Float)]
    public struct R32G32Float
    {
        /// <summary>
        /// There are two 4-byte floats with no blue or alpha, 8 bytes per pixel.
        /// </summary>
        private float r;
        private float g;

        /// <summary>
        /// Initializes a new instance of the <see cref="R32G32Float"/> struct.
        /// </summary>
        /// <param name="R">The R.</param>
        /// <param name="G">The G.</param>
        public R32G32Float(float R, float G)
        {
            r = R; g = G;
        }

        /// <summary>
        /// Gets or sets the R.
        /// </summary>
        /// <value>The R.</value>
        public float R { get { return r; } set { r = value; } }
        /// <summary>
        /// Gets or sets the G.
        /// </summary>
        /// <value>The G.</value>
        public float G { get { return g; } set { g = value; } }
    }
}
