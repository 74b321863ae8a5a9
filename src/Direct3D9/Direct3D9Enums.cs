/*
 * Managed copies of Direct3D 9 enumerations whose members carry the numeric values of the native
 * constants named in each summary, so a value crosses to and from native code by a plain cast. The
 * [Flags] types are bit sets combined with |, while the others are single choices. Where only the
 * first member has an explicit value, the rest count up by one in declaration order, so reordering
 * or inserting a member moves every later value.
 */
using System;

namespace DirectX.Direct3D9
{
/// <summary>Surface formats (D3DFORMAT).</summary>
public enum Format
{
	/// <summary>
	/// Colour formats run from 20 to 36 without gaps, but the depth formats jump to 71, 73, 75, 77,
	/// 79 and 80, so the range cannot be walked as consecutive values; a native format not listed
	/// here still casts in and shows as a bare number.
	/// </summary>
	Unknown = 0, R8G8B8 = 20, A8R8G8B8 = 21, X8R8G8B8 = 22, R5G6B5 = 23, X1R5G5B5 = 24, A1R5G5B5 = 25,
	A4R4G4B4 = 26, R3G3B2 = 27, A8 = 28, A8R3G3B2 = 29, X4R4G4B4 = 30, A2B10G10R10 = 31, A8B8G8R8 = 32,
	X8B8G8R8 = 33, G16R16 = 34, A2R10G10B10 = 35, A16B16G16R16 = 36, D32 = 71, D15S1 = 73, D24S8 = 75,
	D24X8 = 77, D24X4S4 = 79, D16 = 80
}

/// <summary>Device types (D3DDEVTYPE).</summary>
public enum DeviceType { Hardware = 1, Reference = 2, Software = 3, NullReference = 4 }

/// <summary>Device creation options (D3DCREATE).</summary>
[Flags]
public enum CreateFlags
{
	/// <summary>
	/// Every member is one distinct bit and there is no zero member, so an empty set is
	/// (CreateFlags)0; for example HardwareVertexProcessing | MultiThreaded gives 0x44.
	/// </summary>
	FpuPreserve = 0x2, MultiThreaded = 0x4, PureDevice = 0x10, SoftwareVertexProcessing = 0x20,
	HardwareVertexProcessing = 0x40, MixedVertexProcessing = 0x80, DisableDriverManagement = 0x100,
	AdapterGroupDevice = 0x200
}

/// <summary>Multisampling levels (D3DMULTISAMPLE_TYPE).</summary>
public enum MultiSample
{
	/// <summary>
	/// Two is 2 and each later name counts up by one, so every member from Two onward equals its
	/// sample count (Sixteen is 16); NonMaskable, at 1, is not a count.
	/// </summary>
	None = 0, NonMaskable = 1, Two = 2, Three, Four, Five, Six, Seven, Eight, Nine, Ten, Eleven, Twelve,
	Thirteen, Fourteen, Fifteen, Sixteen
}

/// <summary>Swap effects (D3DSWAPEFFECT).</summary>
public enum SwapEffect { Discard = 1, Flip = 2, Copy = 3 }

/// <summary>Presentation options (D3DPRESENTFLAG).</summary>
[Flags]
public enum PresentFlags { None = 0, LockableBackBuffer = 0x1, DiscardDepthStencil = 0x2, DeviceClip = 0x4, Video = 0x10 }

/// <summary>Presentation intervals (D3DPRESENT_INTERVAL).</summary>
[Flags]
public enum PresentInterval { Default = 0, One = 0x1, Two = 0x2, Three = 0x4, Four = 0x8, Immediate = unchecked((int)0x80000000) }

/// <summary>Texture-stage blending operations (D3DTEXTUREOP).</summary>
public enum TextureOperation
{
	/// <summary>
	/// Only Disable is given a value, so the others follow from 1 in order: Modulate is 4,
	/// DotProduct3 is 24 and Lerp is 26.
	/// </summary>
	Disable = 1, SelectArg1, SelectArg2, Modulate, Modulate2X, Modulate4X, Add, AddSigned, AddSigned2X, Subtract,
	AddSmooth, BlendDiffuseAlpha, BlendTextureAlpha, BlendFactorAlpha, BlendTextureAlphaPM, BlendCurrentAlpha,
	PreModulate, ModulateAlphaAddColor, ModulateColorAddAlpha, ModulateInvAlphaAddColor, ModulateInvColorAddAlpha,
	BumpEnvMap, BumpEnvMapLuminance, DotProduct3, MultiplyAdd, Lerp
}

/// <summary>Texture-stage arguments (D3DTA).</summary>
[Flags]
public enum TextureArgument
{
	/// <summary>
	/// Values 0 to 6 select a source and are not bits, so two sources cannot be ORed: Current |
	/// Texture gives 3, which is TFactor; only Complement (0x10) and AlphaReplicate (0x20) are
	/// modifier bits, e.g. Texture | Complement is 0x12.
	/// </summary>
	Diffuse = 0, Current = 1, Texture = 2, TFactor = 3, Specular = 4, Temp = 5, Constant = 6,
	Complement = 0x10, AlphaReplicate = 0x20
}

/// <summary>Texture addressing modes (D3DTEXTUREADDRESS).</summary>
public enum TextureAddress { Wrap = 1, Mirror = 2, Clamp = 3, Border = 4, MirrorOnce = 5 }

/// <summary>Texture filters (D3DTEXTUREFILTERTYPE).</summary>
public enum TextureFilter { None = 0, Point = 1, Linear = 2, Anisotropic = 3, PyramidalQuad = 6, GaussianQuad = 7 }

/// <summary>Texture coordinate generation (D3DTSS_TCI).</summary>
[Flags]
public enum TextureCoordinateFlags
{
	/// <summary>
	/// These are whole values in the upper half-word, not independent bits
	/// (CameraSpaceReflectionVector 0x30000 equals CameraSpaceNormal | CameraSpacePosition), and
	/// the low 16 bits stay clear.
	/// </summary>
	PassThru = 0, CameraSpaceNormal = 0x10000, CameraSpacePosition = 0x20000,
	CameraSpaceReflectionVector = 0x30000, SphereMap = 0x40000
}

/// <summary>Faces of a cube map (D3DCUBEMAP_FACES).</summary>
public enum CubemapFace { PositiveX = 0, NegativeX = 1, PositiveY = 2, NegativeY = 3, PositiveZ = 4, NegativeZ = 5 }

/// <summary>Vertex element types (D3DDECLTYPE).</summary>
public enum DeclarationType
{
	/// <summary>
	/// Counted up from Float1 = 0, so Color is 4, UDec3 is 13 and Unused is 17.
	/// </summary>
	Float1 = 0, Float2, Float3, Float4, Color, UByte4, Short2, Short4, UByte4N, Short2N, Short4N, UShort2N,
	UShort4N, UDec3, Dec3N, Float16Two, Float16Four, Unused
}

/// <summary>Tessellator processing of vertex elements (D3DDECLMETHOD).</summary>
public enum DeclarationMethod { Default = 0, PartialU, PartialV, CrossUV, UV, Lookup, LookupPresampled }

/// <summary>Vertex element usage (D3DDECLUSAGE).</summary>
public enum DeclarationUsage
{
	/// <summary>
	/// Counted up from Position = 0, so TextureCoordinate is 5, Color is 10 and Sample is 13.
	/// </summary>
	Position = 0, BlendWeight, BlendIndices, Normal, PointSize, TextureCoordinate, Tangent, Binormal,
	TessellateFactor, PositionTransformed, Color, Fog, Depth, Sample
}
}
