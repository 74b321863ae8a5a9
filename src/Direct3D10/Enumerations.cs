using System;

namespace DirectX.Direct3D10
{
	/// <summary>Resource usage (D3D10_USAGE).</summary>
	public enum Usage { Default = 0, Immutable = 1, Dynamic = 2, Staging = 3 }

	/// <summary>How a resource is bound to the pipeline (D3D10_BIND_FLAG).</summary>
	[Flags]
	public enum BindFlags { None = 0, VertexBuffer = 0x1, IndexBuffer = 0x2, ConstantBuffer = 0x4, ShaderResource = 0x8, StreamOutput = 0x10, RenderTarget = 0x20, DepthStencil = 0x40 }

	/// <summary>CPU access to a resource (D3D10_CPU_ACCESS_FLAG).</summary>
	[Flags]
	public enum CPUAccessFlags { None = 0, Write = 0x10000, Read = 0x20000 }

	/// <summary>Less common resource options (D3D10_RESOURCE_MISC_FLAG).</summary>
	[Flags]
	public enum ResourceMiscFlags { None = 0, GenerateMips = 0x1, Shared = 0x2, TextureCube = 0x4 }

	/// <summary>Resource type (D3D10_RESOURCE_DIMENSION).</summary>
	public enum ResourceDimension { Unknown = 0, Buffer = 1, Texture1D = 2, Texture2D = 3, Texture3D = 4 }

	/// <summary>What a format supports on the device (D3D10_FORMAT_SUPPORT).</summary>
	[Flags]
	public enum FormatSupports
	{
		/// <summary>
		/// Each member is a single bit, running from 0x1 up to 0x800000, so members combine with
		/// bitwise or.
		/// </summary>
		None = 0, Buffer = 0x1, InputAssemblerVertexBuffer = 0x2, InputAssemblerIndexBuffer = 0x4, StreamOutputBuffer = 0x8,
		Texture1D = 0x10, Texture2D = 0x20, Texture3D = 0x40, TextureCube = 0x80, ShaderLoad = 0x100, ShaderSample = 0x200,
		ShaderSampleComparison = 0x400, ShaderSampleMonoText = 0x800, Mip = 0x1000, MipAutoGen = 0x2000, RenderTarget = 0x4000,
		Blendable = 0x8000, DepthStencil = 0x10000, CpuLockable = 0x20000, MultisampleResolve = 0x40000, Display = 0x80000,
		CastWithinBitLayout = 0x100000, MultisampleRenderTarget = 0x200000, MultisampleLoad = 0x400000, ShaderGather = 0x800000
	}

	/// <summary>Device state types of a state-block mask (D3D10_DEVICE_STATE_TYPES).</summary>
	public enum DeviceStateTypes
	{
		/// <summary>
		/// Only the first member is numbered and the rest count up by one, from StreamOutputBuffers
		/// 1 to Predication 24. Inserting or reordering a member renumbers every member after it.
		/// </summary>
		StreamOutputBuffers = 1, OutputMergerRenderTargets, OutputMergerDepthStencilState, OutputMergerBlendState,
		VertexShader, VertexShaderSamplers, VertexShaderShaderResources, VertexShaderConstantBuffers,
		GeometryShader, GeometryShaderSamplers, GeometryShaderShaderResources, GeometryShaderConstantBuffers,
		PixelShader, PixelShaderSamplers, PixelShaderShaderResources, PixelShaderConstantBuffers,
		InputAssemblerVertexBuffers, InputAssemblerIndexBuffer, InputAssemblerInputLayout, InputAssemblerPrimitiveTopology,
		RasterizerViewports, RasterizerScissorRectangles, RasterizerState, Predication
	}

	/// <summary>Comparison of source and destination data (D3D10_COMPARISON_FUNC).</summary>
	public enum ComparisonFunction { Never = 1, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }

	/// <summary>Stencil operation (D3D10_STENCIL_OP).</summary>
	public enum StencilOperation { Keep = 1, Zero, Replace, IncrementSaturate, DecrementSaturate, Invert, Increment, Decrement }

	/// <summary>Standard counters (D3D10_COUNTER).</summary>
	public enum CounterType
	{
		/// <summary>
		/// The members count up from GpuIdle 0 to TextureCacheHitRate 17, so inserting one shifts
		/// all later values.
		/// </summary>
		GpuIdle = 0, VertexProcessing, GeometryProcessing, PixelProcessing, OtherGpuProcessing,
		HostAdapterBandwidthUtilization, LocalVidmemBandwidthUtilization, VertexThroughputUtilization,
		TriangleSetupThroughputUtilization, FillrateThroughputUtilization, VertexShaderMemoryLimited,
		VertexShaderComputationLimited, GeometryShaderMemoryLimited, GeometryShaderComputationLimited,
		PixelShaderMemoryLimited, PixelShaderComputationLimited, PostTransformCacheHitRate, TextureCacheHitRate
	}

	/// <summary>Options of Asynchronous.GetData (D3D10_ASYNC_GETDATA_FLAG).</summary>
	[Flags]
	public enum AsyncGetDataFlags { None = 0, DoNotFlush = 1 }

	/// <summary>Image file formats of D3DX10 (D3DX10_IMAGE_FILE_FORMAT).</summary>
	public enum ImageFileFormat { Bmp = 0, Jpg = 1, Png = 3, Dds = 4, Tiff = 10, Gif = 11, Wmp = 12 }

	/// <summary>Mip filter of Texture.Filter (D3DX10_FILTER_FLAG).</summary>
	public enum MipFilter { Default = -1, None = 1, Point = 2, Linear = 3, Triangle = 4, Box = 5 }

	/// <summary>Channel a normal map is computed from (D3DX10_CHANNEL_FLAG).</summary>
	[Flags]
	public enum ChannelFlags { Red = 1, Blue = 2, Green = 4, Alpha = 8, Luminance = 16 }

	/// <summary>Options of ComputeNormalMap (D3DX10_NORMALMAP_FLAG).</summary>
	[Flags]
	public enum NormalMapFlags { None = 0, MirrorU = 0x10000, MirrorV = 0x20000, Mirror = 0x30000, InvertSign = 0x80000, ComputeOcclusion = 0x100000 }

	/// <summary>Input data class of an element (D3D10_INPUT_CLASSIFICATION).</summary>
	public enum InputClassification { PerVertexData = 0, PerInstanceData = 1 }

	/// <summary>Components of a stream-output element: a contiguous run of X, Y, Z, W.</summary>
	[Flags]
	public enum StreamOutComponent { X = 1, Y = 2, Z = 4, W = 8, XY = 3, XYZ = 7, XYZW = 15 }

	/// <summary>Where an included file is named from (D3D10_INCLUDE_TYPE).</summary>
	public enum IncludeType { Local = 0, System = 1 }

	/// <summary>Opens the file that a shader's #include names; the stream is read to its end.</summary>
	public delegate System.IO.Stream OpenInclude(IncludeType type, String name);

	/// <summary>HLSL compile options (D3D10_SHADER).</summary>
	[Flags]
	public enum ShaderFlags
	{
		/// <summary>
		/// Bits 6 and 7 are left unused. The optimization levels have members only for 0 (1
		/// &lt;&lt; 14 = 16384) and 3 (1 &lt;&lt; 15 = 32768).
		/// </summary>
		None = 0, Debug = 1 << 0, SkipValidation = 1 << 1, SkipOptimization = 1 << 2, PackMatrixRowMajor = 1 << 3,
		PackMatrixColumnMajor = 1 << 4, PartialPrecision = 1 << 5, NoPreshader = 1 << 8, AvoidFlowControl = 1 << 9,
		PreferFlowControl = 1 << 10, EnableStrictness = 1 << 11, EnableBackwardsCompatibility = 1 << 12,
		IeeeStrictness = 1 << 13, OptimizationLevel0 = 1 << 14, OptimizationLevel3 = 1 << 15
	}
}
