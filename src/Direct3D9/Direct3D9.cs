/*
 * Wraps native Direct3D 9 COM interfaces in managed classes. Factory obtains the root IDirect3D9
 * pointer. Its Adapters collection sizes itself from the native adapter count and builds each
 * Adapter wrapper on first access; adapter mode collections ask their adapter for a mode on every
 * index. Texture and swap-chain classes lazily build arrays of Surface wrappers for their levels,
 * faces or back buffers, and dispose those child wrappers before their own native object. Device
 * groups helper objects such as stream sources, texture stages and samplers, each keeping the
 * Device and a slot number, while native structs are copied field by field through fixed byte
 * offsets.
 */
using System;
using System.Runtime.InteropServices;

namespace DirectX.Direct3D9
{
public partial class Factory : IDisposable
{
	#region Methods.

	/// <summary>
	/// Only the explicit disposal path reaches InternalDispose. With disposing false nothing is
	/// released here, so native cleanup depends entirely on Dispose being called.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if(disposing)
			InternalDispose();
	}

	/// <summary>
	/// Runs the releasing path, then tells the GC this object needs no finalizer run. The same
	/// two-step shape is repeated by the other IDisposable classes in this file.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Entry point exported by d3d9.dll. It returns the root IDirect3D9 interface pointer for the
	/// SDK version argument it receives.
	/// </summary>
	[DllImport("d3d9.dll")]
	private static extern unsafe IDirect3D9* Direct3DCreate9(uint sdkVersion);

	#endregion

	#region Constructors.

	public unsafe Factory()
	{
		// The returned root pointer is stored here. AdapterCollection later dereferences it to
		// count adapters, so every Factory built through this constructor has the pointer in place
		// before Adapters can be read.
		m_pD3D9 = Direct3DCreate9(32);
	}

	#endregion

	#region Properties.

	/// <summary>
	/// Created on first read and then cached. Every caller therefore shares one AdapterCollection,
	/// and the native adapter count is read only once per Factory.
	/// </summary>
	public AdapterCollection Adapters
	{
		get
		{
			if(adapters == null)
				adapters = new AdapterCollection(this);
			return adapters;
		}
	}

	#endregion

	#region Members.

	/// <summary>
	/// Internal so AdapterCollection can call into the root interface directly.
	/// </summary>
	internal unsafe IDirect3D9* m_pD3D9;

	protected AdapterCollection adapters;

	#endregion
}

/// <summary>
/// Holds a copy of one native display mode. The values are read once in the constructor and only
/// exposed through getters afterwards.
/// </summary>
public class DisplayMode
{
	#region Properties.

	public int Width
	{
		get
		{
			return width;
		}
	}

	public int Height
	{
		get
		{
			return height;
		}
	}

	public int RefreshRate
	{
		get
		{
			return refreshRate;
		}
	}

	public Format Format
	{
		get
		{
			return format;
		}
	}

	#endregion

	#region Constructors.

	/// <summary>
	/// Reads four consecutive 32-bit fields: width at offset 0, height at 4, refresh rate at 8 and
	/// the format code at 12. The format code is cast to Format unchanged, so a code with no named
	/// Format member is kept as its raw number.
	/// </summary>
	internal unsafe DisplayMode(_D3DDISPLAYMODE* displayMode)
	{
		width = *(int*)displayMode;
		height = *(int*)((byte*)displayMode + 4);
		refreshRate = *(int*)((byte*)displayMode + 8);
		format = (Format)(*(int*)((byte*)displayMode + 12));
	}

	#endregion

	#region Members.

	protected int width;

	protected int height;

	protected int refreshRate;

	protected Format format;

	#endregion
}

public partial class AdapterModeCollection : System.Collections.Generic.IEnumerable<DisplayMode>
{
	#region Methods.

	/// <summary>
	/// Public non-generic enumerator used by the explicit IEnumerable implementation below. It
	/// returns the same object as the generic GetEnumerator.
	/// </summary>
	public virtual System.Collections.IEnumerator BaseGetEnumerator()
	{
		return GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return this.BaseGetEnumerator();
	}

	/// <summary>
	/// Each call returns a fresh enumerator positioned before the first mode.
	/// </summary>
	public virtual System.Collections.Generic.IEnumerator<DisplayMode> GetEnumerator()
	{
		return new AdapterModeCollection.Enumerator(this);
	}

	#endregion

	#region Properties.

	/// <summary>
	/// Nothing is cached here. Every read forwards to Adapter.GetAdapterDisplayMode with the format
	/// this collection was created for.
	/// </summary>
	public DisplayMode this[int index]
	{
		get
		{
			return adapter.GetAdapterDisplayMode(format, index);
		}
	}

	#endregion

	#region Constructors.

	/// <summary>
	/// Binds one adapter to one format. AdapterModeFormatCollection creates a new one of these on
	/// every index.
	/// </summary>
	internal AdapterModeCollection(Adapter adapter, Format format)
	{
		this.adapter = adapter;
		this.format = format;
	}

	#endregion

	#region Members.

	private Adapter adapter;

	private Format format;

	#endregion

	/// <summary>
	/// Index-based cursor. currentIndex starts at -1, and Current reads through the collection
	/// indexer, so each Current access queries the adapter again.
	/// </summary>
	private class Enumerator : System.Collections.Generic.IEnumerator<DisplayMode>
	{
		#region Constructors.

		public Enumerator(AdapterModeCollection collection)
		{
			this.collection = collection;
			currentIndex = -1;
		}

		#endregion

		#region Methods.

		/// <summary>
		/// Advances first, then compares against Count. With 3 modes, successive calls see indices
		/// 0, 1 and 2 as true and 3 as false. Count is read again on every step.
		/// </summary>
		public virtual bool MoveNext()
		{
			currentIndex = currentIndex + 1;
			return currentIndex < collection.Count;
		}

		public virtual void Reset()
		{
			currentIndex = -1;
		}

		/// <summary>
		/// The enumerator owns no resources, so neither path has anything to release.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Properties.

		object System.Collections.IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		public virtual DisplayMode Current
		{
			get
			{
				return collection[currentIndex];
			}
		}

		#endregion

		#region Members.

		protected AdapterModeCollection collection;

		protected int currentIndex;

		#endregion
	}
}

public class AdapterModeFormatCollection
{
	#region Properties.

	/// <summary>
	/// Creates a new AdapterModeCollection on every access, so two reads for the same format give
	/// two separate collection objects.
	/// </summary>
	public AdapterModeCollection this[Format format]
	{
		get
		{
			return new AdapterModeCollection(adapter, format);
		}
	}

	#endregion

	#region Constructors.

	internal AdapterModeFormatCollection(Adapter adapter)
	{
		this.adapter = adapter;
	}

	#endregion

	#region Members.

	private Adapter adapter;

	#endregion
}

public class Capabilities
{
	#region Constructors.

	internal unsafe Capabilities(_D3DCAPS9* rCaps)
	{
	}

	#endregion
}

/// <summary>
/// Fixed-size adapter list. Its slots start empty and each slot receives an Adapter wrapper the
/// first time it is indexed.
/// </summary>
public class AdapterCollection : System.Collections.Generic.IEnumerable<Adapter>
{
	#region Properties.

	/// <summary>
	/// This is the length of the slot array, fixed when the collection was built. Adapters that
	/// appear after that moment are not counted.
	/// </summary>
	public int Count
	{
		get
		{
			return adapters.Length;
		}
	}

	public Adapter this[int index]
	{
		get
		{
			// A negative or too-large index throws IndexOutOfRangeException. Within range, a null
			// slot gets a new Adapter for that ordinal, and later reads return the same object.
			if(index >= 0 && index < adapters.Length)
			{
				if(adapters[index] == null)
					adapters[index] = new Adapter(factory, (uint)index);
				return adapters[index];
			}
			throw new IndexOutOfRangeException();
		}
	}

	#endregion

	#region Constructors.

	internal unsafe AdapterCollection(Factory factory)
	{
		this.factory = factory;
		// The array length comes from the native adapter count at construction time, and all slots
		// begin as null.
		adapters = new Adapter[factory.m_pD3D9->GetAdapterCount()];
	}

	#endregion

	#region Methods.

	public virtual System.Collections.IEnumerator BaseGetEnumerator()
	{
		return GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return this.BaseGetEnumerator();
	}

	public virtual System.Collections.Generic.IEnumerator<Adapter> GetEnumerator()
	{
		return new AdapterCollection.Enumerator(this);
	}

	#endregion

	#region Members.

	private Factory factory;

	private Adapter[] adapters;

	#endregion

	/// <summary>
	/// Same cursor scheme as the mode enumerator. Current goes through the indexer, so it creates
	/// Adapter wrappers on demand. Reading Current before the first MoveNext (index -1), or after
	/// MoveNext returned false, throws IndexOutOfRangeException.
	/// </summary>
	private class Enumerator : System.Collections.Generic.IEnumerator<Adapter>
	{
		#region Constructors.

		public Enumerator(AdapterCollection collection)
		{
			this.collection = collection;
			currentIndex = -1;
		}

		#endregion

		#region Methods.

		public virtual bool MoveNext()
		{
			currentIndex = currentIndex + 1;
			return currentIndex < collection.Count;
		}

		public virtual void Reset()
		{
			currentIndex = -1;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Properties.

		object System.Collections.IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		public virtual Adapter Current
		{
			get
			{
				return collection[currentIndex];
			}
		}

		#endregion

		#region Members.

		protected AdapterCollection collection;

		protected int currentIndex;

		#endregion
	}
}

/// <summary>
/// Base class for wrappers of native resource objects. The interface pointer lives in the inherited
/// pUnknown, and each typed property in a derived class reinterprets that same pointer.
/// </summary>
public abstract class Resource : DirectXObject
{
	#region Constructors.

	/// <summary>
	/// The resource pointer is passed up to the base class as IUnknown.
	/// </summary>
	internal unsafe Resource(IDirect3DResource9* pResource)
	: base((IUnknown*)(pResource))
	{
	}

	internal Resource()
	{
	}

	#endregion

	#region Properties.

	/// <summary>
	/// A plain cast of the inherited pointer. It does not query the interface or change any
	/// reference count.
	/// </summary>
	protected unsafe IDirect3DResource9* D3D9Resource
	{
		get
		{
			return (IDirect3DResource9*)pUnknown;
		}
	}

	#endregion

	#region Methods.

	/// <summary>
	/// Attaches pDog to the native object as private data under WatchDogGuid, passing the size of
	/// one pointer, and hands the native result to NativeMethods.CheckResult. Copying the GUID into
	/// a local first gives a stack address to pass.
	/// </summary>
	protected override unsafe void SetWatchDog(WatchDog* pDog)
	{
		Guid guid = WatchDogGuid;
		NativeMethods.CheckResult(D3D9Resource->SetPrivateData((_GUID*)&guid, pDog, (uint)sizeof(WatchDog*), 1));
	}

	#endregion

	#region Members.

	/// <summary>The private-data GUID under which a D3D9 object holds its <see cref="WatchDog"/>.</summary>
	internal static readonly Guid WatchDogGuid = new Guid("6d3b9a4e-2f1c-4b7a-9e0d-5c8f3a1b2d47");

	#endregion
}

/// <summary>
/// Adds a base-texture view over the same pointer. Cube, 2D and volume textures all read their mip
/// level count through this view.
/// </summary>
public abstract class BaseTexture : Resource
{
	#region Constructors.

	internal unsafe BaseTexture(IDirect3DBaseTexture9* pTexture)
	: base((IDirect3DResource9*)(pTexture))
	{
	}

	internal BaseTexture()
	{
	}

	#endregion

	#region Properties.

	internal unsafe IDirect3DBaseTexture9* D3D9BaseTexture
	{
		get
		{
			return (IDirect3DBaseTexture9*)pUnknown;
		}
	}

	#endregion
}

/// <summary>
/// Holds one Surface wrapper for each mip level of a single cube face, all fetched in the
/// constructor.
/// </summary>
public class CubeTextureSurfaces
{
	#region Constructors.

	internal unsafe CubeTextureSurfaces(CubeTexture texture, CubemapFace face)
	{
		this.texture = texture;
		this.face = face;
		// The array length is the texture's level count. For example, a texture with 5 levels
		// gives slots 0 to 4 and one GetCubeMapSurface call for each.
		surfaces = new Surface[texture.D3D9BaseTexture->GetLevelCount()];
		for(int i = 0; i < surfaces.Length; i++)
		{
			IDirect3DSurface9* pSurface = null;
			NativeMethods.CheckResult(texture.D3D9CubeTexture->GetCubeMapSurface((int)face, (uint)i, &pSurface));
			// The wrapper is built while the getter's reference is still held, so the pointer is
			// valid when Surface receives it. The reference returned by GetCubeMapSurface is
			// released right after.
			surfaces[i] = new Surface(pSurface);
			((IUnknown*)pSurface)->Release();
		}
	}

	#endregion

	#region Methods.

	/// <summary>
	/// There is no per-slot null check because each loop pass in the constructor stores a new
	/// Surface in its slot. The array field itself is cleared at the end.
	/// </summary>
	internal void InternalDispose()
	{
		for(int i = 0; i < surfaces.Length; i++)
		{
			((IDisposable)surfaces[i]).Dispose();
			surfaces[i] = null;
		}
		surfaces = null;
	}

	#endregion

	#region Members.

	protected CubeTexture texture;

	protected CubemapFace face;

	protected Surface[] surfaces;

	#endregion
}

public class CubeTextureFaces
{
	#region Properties.

	/// <summary>
	/// Six slots indexed by the face's integer value and filled on first access. A face value
	/// outside 0 to 5 throws IndexOutOfRangeException from the array.
	/// </summary>
	public CubeTextureSurfaces this[CubemapFace face]
	{
		get
		{
			if(faces[(int)face] == null)
				faces[(int)face] = new CubeTextureSurfaces(texture, face);
			return faces[(int)face];
		}
	}

	#endregion

	#region Constructors.

	internal CubeTextureFaces(CubeTexture texture)
	{
		this.texture = texture;
		faces = new CubeTextureSurfaces[6];
	}

	#endregion

	#region Methods.

	/// <summary>
	/// Only faces that were actually opened are disposed; slots that were never visited stay null
	/// and are skipped.
	/// </summary>
	internal void InternalDispose()
	{
		for(int i = 0; i < faces.Length; i++)
		{
			if(faces[i] != null)
			{
				faces[i].InternalDispose();
				faces[i] = null;
			}
		}
		faces = null;
	}

	#endregion

	#region Members.

	protected CubeTexture texture;

	protected CubeTextureSurfaces[] faces;

	#endregion
}

public class CubeTexture : BaseTexture
{
	#region Properties.

	/// <summary>
	/// Built on first read and cached until ReleaseFaces clears it during disposal.
	/// </summary>
	public CubeTextureFaces Faces
	{
		get
		{
			if(faces == null)
				faces = new CubeTextureFaces(this);
			return faces;
		}
	}

	internal unsafe IDirect3DCubeTexture9* D3D9CubeTexture
	{
		get
		{
			return (IDirect3DCubeTexture9*)pUnknown;
		}
	}

	#endregion

	#region Constructors.

	internal unsafe CubeTexture(IDirect3DCubeTexture9* pTexture)
	: base((IDirect3DBaseTexture9*)(pTexture))
	{
	}

	#endregion

	#region Methods.

	/// <summary>
	/// Releases the child surface wrappers and clears the field, so a repeated call finds null and
	/// does nothing.
	/// </summary>
	private void ReleaseFaces()
	{
		if(faces != null)
		{
			faces.InternalDispose();
			faces = null;
		}
	}

	/// <summary>
	/// Explicit disposal releases the face surfaces first. The base disposal sits in finally, so it
	/// still runs if a surface throws. The finalizer path skips the managed children and goes
	/// straight to the base.
	/// </summary>
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if(disposing)
		{
			try
			{
				ReleaseFaces();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
			base.Dispose(false);
	}

	#endregion

	#region Members.

	protected CubeTextureFaces faces;

	#endregion
}

public partial class Device : IDisposable
{
	#region Members.

	internal unsafe IDirect3DDevice9* m_pD3DDevice;

	protected DeviceInput input;

	protected PixelProcessing pixelProcessing;

	protected PrimitiveProcessing primitiveProcessing;

	protected VertexProcessing vertexProcessing;

	protected DeviceOutput output;

	protected SwapChains swapChains;

	protected DeviceCursor cursor;

	protected SwapChain primarySwapChain;
	
	#endregion

	#region Constructors.

	public Device(
	Adapter adapter,
	DeviceType deviceType,
	IntPtr focusWindow,
	CreateFlags createFlags,
	int backBufferWidth,
	int backBufferHeight,
	Format backBufferFormat,
	int backBufferCount,
	MultiSample multiSample,
	int multiSampleQuality,
	SwapEffect swapEffect,
	[MarshalAs(UnmanagedType.U1)] bool Windowed,
	[MarshalAs(UnmanagedType.U1)] bool autoDepthStencil,
	Format autoDepthStencilFormat,
	PresentFlags presentFlags,
	int fullScreenRefreshRate,
	PresentInterval presentationInterval)
	{
		// All seventeen arguments are forwarded unchanged to CreateInternal; the constructor does
		// nothing else. The helper fields above remain at their defaults unless that method
		// assigns them.
		CreateInternal(adapter, deviceType, focusWindow, createFlags, backBufferWidth, backBufferHeight, backBufferFormat, backBufferCount, multiSample, multiSampleQuality, swapEffect, Windowed, autoDepthStencil, autoDepthStencilFormat, presentFlags, fullScreenRefreshRate, presentationInterval);
	}

	#endregion

	#region Methods.

	/// <summary>
	/// Same shape as Factory: only the explicit path calls InternalDispose.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if(disposing)
			InternalDispose();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Properties.

	/// <summary>
	/// These getters return the stored fields directly. Unlike Factory.Adapters or
	/// SwapChain.BackBuffers, none of them creates anything lazily.
	/// </summary>
	public DeviceInput Input
	{
		get
		{
			return input;
		}
	}

	public VertexProcessing VertexProcessing
	{
		get
		{
			return vertexProcessing;
		}
	}

	public PrimitiveProcessing PrimitiveProcessing
	{
		get
		{
			return primitiveProcessing;
		}
	}

	public PixelProcessing PixelProcessing
	{
		get
		{
			return pixelProcessing;
		}
	}

	public DeviceOutput Output
	{
		get
		{
			return output;
		}
	}

	public SwapChains SwapChains
	{
		get
		{
			return swapChains;
		}
	}

	public DeviceCursor Cursor
	{
		get
		{
			return cursor;
		}
	}

	#endregion
}

public class DeviceInput
{
	#region Properties.

	public StreamSources StreamSources
	{
		get
		{
			return streamSources;
		}
	}

	#endregion

	#region Constructors.

	internal DeviceInput(Device device)
	{
		this.device = device;
		// Stream sources are built eagerly, together with this object.
		streamSources = new StreamSources(device);
	}

	#endregion

	#region Members.

	protected Device device;

	protected StreamSources streamSources;

	#endregion
}

public class StreamSources
{
	#region Properties.

	public StreamSource this[int index]
	{
		get
		{
			return streams[index];
		}
	}

	#endregion

	#region Constructors.

	internal StreamSources(Device device)
	{
		this.device = device;
		// Sixteen stream slots with ids 0 to 15, each id equal to its array index. The indexer
		// throws IndexOutOfRangeException outside that range.
		streams = new StreamSource[16];
		for(int i = 0; i < streams.Length; i++)
			streams[i] = new StreamSource(device, i);
	}

	#endregion

	#region Members.

	protected Device device;

	protected StreamSource[] streams;

	#endregion
}

/// <summary>
/// Pairs the device with one stream number and holds no native object of its own.
/// </summary>
public class StreamSource
{
	#region Constructors.

	internal StreamSource(Device device, int id)
	{
		this.device = device;
		this.id = id;
	}

	#endregion

	#region Members.

	protected Device device;

	protected int id;

	#endregion
}

public class PrimitiveProcessing
{
	#region Constructors.

	internal PrimitiveProcessing(Device device)
	{
		this.device = device;
	}

	#endregion

	#region Members.

	protected Device device;

	#endregion
}

public class VertexProcessing
{
	#region Properties.

	public Samplers Samplers
	{
		get
		{
			return samplers;
		}
	}

	#endregion

	#region Constructors.

	internal VertexProcessing(Device device)
	{
		this.device = device;
		// Vertex samplers get ids starting at 257: four slots whose indices 0 to 3 map to ids 257
		// to 260.
		samplers = new Samplers(device, 257, 4);
	}

	#endregion

	#region Members.

	protected Device device;

	protected Samplers samplers;

	#endregion
}

public class PixelProcessing
{
	#region Properties.

	public TextureStages TextureStages
	{
		get
		{
			return textureStages;
		}
	}

	public Samplers Samplers
	{
		get
		{
			return samplers;
		}
	}

	#endregion

	#region Constructors.

	internal PixelProcessing(Device device)
	{
		this.device = device;
		textureStages = new TextureStages(device);
		// Pixel samplers use sixteen slots whose index equals the id, 0 to 15.
		samplers = new Samplers(device, 0, 16);
	}

	#endregion

	#region Members.

	protected Device device;

	protected TextureStages textureStages;

	protected Samplers samplers;

	#endregion
}

public class DeviceOutput
{
	#region Properties.

	public RenderTargets RenderTargets
	{
		get
		{
			return targets;
		}
	}

	#endregion

	#region Constructors.

	internal DeviceOutput(Device device)
	{
		this.device = device;
		targets = new RenderTargets(device);
	}
	
	#endregion

	#region Members.

	protected Device device;

	protected RenderTargets targets;

	#endregion
}

public class RenderTargets
{
	#region Constructors.

	internal RenderTargets(Device device)
	{
		this.device = device;
	}

	#endregion

	#region Members.

	protected Device device;

	#endregion
}

public class SwapChains
{
	#region Constructors.

	internal SwapChains(Device device)
	{
		this.device = device;
	}

	#endregion

	#region Members.

	protected Device device;

	#endregion
}

public class DeviceCursor
{
	#region Properties.

	/// <summary>
	/// Stored as a raw flag word: true writes 1 and false writes 0. The getter reports true only
	/// when the word is exactly 1.
	/// </summary>
	public bool ImmediateUpdate
	{
		get
		{
			return updateFlags == 1;
		}
		set
		{
			updateFlags = value ? 1u : 0u;
		}
	}

	#endregion

	#region Constructors.

	internal DeviceCursor(Device device)
	{
		this.device = device;
		// Starts at 0, so ImmediateUpdate reads false until it is set.
		updateFlags = 0U;
	}

	#endregion

	#region Members.

	protected Device device;

	protected uint updateFlags;

	#endregion
}

public class TextureStages
{
	#region Properties.

	public TextureStage this[int index]
	{
		get
		{
			return stages[index];
		}
	}

	#endregion

	#region Constructors.

	internal TextureStages(Device device)
	{
		// Eight stages numbered 0 to 7, matching their array index. The device is passed to each
		// stage but not kept by this class.
		stages = new TextureStage[8];
		for(int i = 0; i < 8; i++)
			stages[i] = new TextureStage(device, i);
	}
	
	#endregion

	#region Members.

	protected TextureStage[] stages;

	#endregion
}

public partial class TextureStage
{
	#region Properties.

	/// <summary>
	/// Each property reads the current stage state through GetState on every access and casts the
	/// raw value to the target type. Nothing is cached.
	/// </summary>
	public TextureOperation ColorOperation
	{
		get
		{
			return (TextureOperation)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_COLOROP);
		}
	}

	public TextureArgument ColorArgument1
	{
		get
		{
			return (TextureArgument)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_COLORARG1);
		}
	}

	public TextureArgument ColorArgument2
	{
		get
		{
			return (TextureArgument)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_COLORARG2);
		}
	}

	public TextureArgument ColorArgument0
	{
		get
		{
			return (TextureArgument)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_COLORARG0);
		}
	}

	public TextureOperation AlphaOperation
	{
		get
		{
			return (TextureOperation)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_ALPHAOP);
		}
	}

	public TextureArgument AlphaArgument1
	{
		get
		{
			return (TextureArgument)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_ALPHAARG1);
		}
	}

	public TextureArgument AlphaArgument2
	{
		get
		{
			return (TextureArgument)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_ALPHAARG2);
		}
	}

	public TextureArgument AlphaArgument0
	{
		get
		{
			return (TextureArgument)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_ALPHAARG0);
		}
	}

	public TextureCoordinateFlags TextureCoordinateIndex
	{
		get
		{
			return (TextureCoordinateFlags)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_TEXCOORDINDEX);
		}
	}

	public TextureArgument ResultArgument
	{
		get
		{
			return (TextureArgument)GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_RESULTARG);
		}
	}

	public RGBAColor Constant
	{
		get
		{
			// The raw state value is handed to RGBAColor's constructor unchanged.
			return new RGBAColor(GetState(_D3DTEXTURESTAGESTATETYPE.D3DTSS_CONSTANT));
		}
	}

	#endregion

	#region Constructors.

	internal TextureStage(Device device, int stage)
	{
		this.device = device;
		this.stage = stage;
	}

	#endregion

	#region Members.

	protected Device device;

	protected int stage;

	#endregion
}

public class Samplers
{
	#region Properties.

	/// <summary>
	/// The index is the slot position, not the sampler id; for vertex samplers index 0 is id 257.
	/// Out-of-range indices throw IndexOutOfRangeException.
	/// </summary>
	public Sampler this[int index]
	{
		get
		{
			return sampler[index];
		}
	}

	#endregion

	#region Constructors.

	/// <summary>
	/// Builds count Sampler objects whose id is the array index plus start. For example, with start
	/// 257 and count 4, index 2 gets id 259.
	/// </summary>
	internal Samplers(Device device, int start, int count)
	{
		sampler = new Sampler[count];
		for(int i = 0; i < count; i++)
			sampler[i] = new Sampler(device, i + start);
	}

	#endregion

	#region Members.

	protected Sampler[] sampler;

	#endregion
}

public partial class Sampler
{
	#region Properties.

	/// <summary>
	/// As with TextureStage, every getter queries GetState on each read and casts the result; the
	/// numeric states below are cast to int.
	/// </summary>
	public TextureAddress TextureAddressU
	{
		get
		{
			return (TextureAddress)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_ADDRESSU);
		}
	}

	public TextureAddress TextureAddressV
	{
		get
		{
			return (TextureAddress)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_ADDRESSV);
		}
	}

	public TextureAddress TextureAddressW
	{
		get
		{
			return (TextureAddress)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_ADDRESSW);
		}
	}

	public TextureFilter MagnificationFilter
	{
		get
		{
			return (TextureFilter)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_MAGFILTER);
		}
	}

	public TextureFilter MinificationFilter
	{
		get
		{
			return (TextureFilter)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_MINFILTER);
		}
	}

	public TextureFilter MipMapFilter
	{
		get
		{
			return (TextureFilter)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_MIPFILTER);
		}
	}

	public int MaxMipLevel
	{
		get
		{
			return (int)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_MAXMIPLEVEL);
		}
	}

	public int MaxAnisotropy
	{
		get
		{
			return (int)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_MAXANISOTROPY);
		}
	}

	public int ElementIndex
	{
		get
		{
			return (int)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_ELEMENTINDEX);
		}
	}

	public int DisplacementMapOffset
	{
		get
		{
			return (int)GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_DMAPOFFSET);
		}
	}

	public RGBAColor BorderColor
	{
		get
		{
			return new RGBAColor(GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_BORDERCOLOR));
		}
	}

	public bool sRGBTexture
	{
		get
		{
			// Any nonzero state counts as true.
			return GetState(_D3DSAMPLERSTATETYPE.D3DSAMP_SRGBTEXTURE) != 0U;
		}
	}

	#endregion

	#region Constructors.

	internal Sampler(Device device, int id)
	{
		this.device = device;
		this.id = id;
	}

	#endregion

	#region Members.

	protected Device device;

	protected int id;

	#endregion
}

public partial class Surface : Resource
{
	#region Methods.

	/// <summary>
	/// These convenience overloads pass 0 for the extra arguments of the full Update and
	/// StretchRect overloads. StretchRect without a filter uses TextureFilter.None.
	/// </summary>
	public unsafe void Update(Surface source)
	{
		Update(0, source, 0);
	}

	public unsafe void StretchRect(Surface source)
	{
		StretchRect(0, source, 0, TextureFilter.None);
	}

	public unsafe void StretchRect(Surface source, TextureFilter filter)
	{
		StretchRect(0, source, 0, filter);
	}

	#endregion

	#region Constructors.

	internal unsafe Surface(IDirect3DSurface9* pSurface)
	: base((IDirect3DResource9*)(pSurface))
	{
	}

	#endregion

	#region Properties.

	internal unsafe IDirect3DSurface9* D3D9Surface
	{
		get
		{
			return (IDirect3DSurface9*)pUnknown;
		}
	}

	#endregion
}

public partial class VertexShader : IDisposable
{
	#region Constructors.

	public VertexShader()
	{
	}

	#endregion

	#region Methods.

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Members.

	internal unsafe IDirect3DVertexShader9* pVertexShader;

	#endregion
}

public partial class PixelShader : IDisposable
{
	#region Constructors.

	public PixelShader()
	{
	}

	#endregion

	#region Methods.

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Members.

	internal unsafe IDirect3DPixelShader9* pPixelShader;

	#endregion
}

public class BackBuffers
{
	#region Properties.

	public int Count
	{
		get
		{
			return buffers.Length;
		}
	}

	#endregion

	#region Constructors.

	internal unsafe BackBuffers(SwapChain swapChain)
	{
		this.swapChain = swapChain;
		_D3DPRESENT_PARAMETERS_ presentParameters;
		// The number of back buffers comes from the swap chain's present parameters. A failing
		// GetPresentParameters result goes to CheckResult before the count is used.
		NativeMethods.CheckResult(swapChain.pSwapChain->GetPresentParameters(&presentParameters));
		buffers = new Surface[presentParameters.BackBufferCount];
		for(int i = 0; i < buffers.Length; i++)
		{
			IDirect3DSurface9* pSurface = null;
			// Each buffer is fetched by its index and wrapped. The reference returned by
			// GetBackBuffer is released after the wrapper exists.
			NativeMethods.CheckResult(swapChain.pSwapChain->GetBackBuffer((uint)i, 0, &pSurface));
			buffers[i] = new Surface(pSurface);
			((IUnknown*)pSurface)->Release();
		}
	}

	#endregion

	#region Methods.

	/// <summary>
	/// Disposes and clears each slot but keeps the array. Count still reports the original number,
	/// and a repeated call finds only null slots.
	/// </summary>
	internal void InternalDispose()
	{
		for(int i = 0; i < buffers.Length; i++)
		{
			if(buffers[i] != null)
			{
				((IDisposable)buffers[i]).Dispose();
				buffers[i] = null;
			}
		}
	}
	
	#endregion

	#region Members.

	protected SwapChain swapChain;

	protected Surface[] buffers;

	#endregion
}

public partial class SwapChain : IDisposable
{
	#region Properties.

	public BackBuffers BackBuffers
	{
		get
		{
			// The first read is the moment the back buffers are queried from the native swap
			// chain.
			if(buffers == null)
				buffers = new BackBuffers(this);
			return buffers;
		}
	}

	#endregion

	#region Constructors.

	internal unsafe SwapChain(IDirect3DSwapChain9* pSwapChain)
	{
		this.pSwapChain = pSwapChain;
		// Registers this wrapper in the shared map, keyed by the native pointer's address.
		// Dictionary.Add throws ArgumentException if a wrapper for the same pointer is already
		// registered.
		knownSwapChains.Add(new IntPtr((void*)pSwapChain), this);
	}

	#endregion

	#region Methods.

	/// <summary>
	/// Maps a native swap-chain pointer back to its managed wrapper, returning null when no wrapper
	/// was registered for it.
	/// </summary>
	internal static unsafe SwapChain FindSwapChain(IDirect3DSwapChain9* pSwapChain)
	{
		SwapChain swapChain;
		if(knownSwapChains.TryGetValue(new IntPtr((void*)pSwapChain), out swapChain))
			return swapChain;
		return null;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if(disposing)
			InternalDispose();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Members.

	/// <summary>
	/// Static, so a single map is shared by every SwapChain in the process.
	/// </summary>
	protected static System.Collections.Generic.Dictionary<IntPtr, SwapChain> knownSwapChains = new System.Collections.Generic.Dictionary<IntPtr, SwapChain>();

	internal unsafe IDirect3DSwapChain9* pSwapChain;

	protected BackBuffers buffers;

	#endregion
}

public class VertexBuffer : Resource
{
	#region Constructors.
	
	internal unsafe VertexBuffer(IDirect3DVertexBuffer9* pVertexBuffer)
	: base((IDirect3DResource9*)(pVertexBuffer))
	{
	}

	#endregion

	#region Properties.

	internal unsafe IDirect3DVertexBuffer9* D3D9VertexBuffer
	{
		get
		{
			return (IDirect3DVertexBuffer9*)pUnknown;
		}
	}

	#endregion
}

public class IndexBuffer : Resource
{
	#region Constructors.
	
	internal unsafe IndexBuffer(IDirect3DIndexBuffer9* pIndexBuffer)
	: base((IDirect3DResource9*)(pIndexBuffer))
	{
	}

	#endregion

	#region Properties.

	internal unsafe IDirect3DIndexBuffer9* D3D9IndexBuffer
	{
		get
		{
			return (IDirect3DIndexBuffer9*)pUnknown;
		}
	}

	#endregion
}

public partial class VertexDeclaration : IDisposable
{
	#region Properties.

	internal unsafe IDirect3DVertexDeclaration9* D3D9VertexDeclaration
	{
		get
		{
			return pVertexDeclaration;
		}
	}

	#endregion

	#region Methods.

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Members.

	internal unsafe IDirect3DVertexDeclaration9* pVertexDeclaration;

	#endregion
}

/// <summary>
/// Mutable value type describing one element of a vertex layout. Copies are independent, so setting
/// a property on a copy leaves the original unchanged.
/// </summary>
public struct VertexElement
{
	#region Properties.

	public byte Stream
	{
		get
		{
			return stream;
		}
		set
		{
			stream = value;
		}
	}

	public int Offset
	{
		get
		{
			return offset;
		}
		set
		{
			offset = value;
		}
	}

	public DeclarationType DeclarationType
	{
		get
		{
			return declarationType;
		}
		set
		{
			declarationType = value;
		}
	}

	public DeclarationMethod DeclarationMethod
	{
		get
		{
			return declarationMethod;
		}
		set
		{
			declarationMethod = value;
		}
	}

	public DeclarationUsage DeclarationUsage
	{
		get
		{
			return declarationUsage;
		}
		set
		{
			declarationUsage = value;
		}
	}

	public byte UsageIndex
	{
		get
		{
			return usageIndex;
		}
		set
		{
			usageIndex = value;
		}
	}

	#endregion

	#region Constructors.
	
	public VertexElement(byte stream, int offset, DeclarationType declarationType, DeclarationMethod declarationMethod, DeclarationUsage declarationUsage, byte usageIndex)
	{
		this.stream = stream;
		this.offset = offset;
		this.declarationType = declarationType;
		this.declarationMethod = declarationMethod;
		this.declarationUsage = declarationUsage;
		this.usageIndex = usageIndex;
	}

	#endregion

	#region Members.

	internal byte stream;

	internal int offset;

	internal DeclarationType declarationType;

	internal DeclarationMethod declarationMethod;

	internal DeclarationUsage declarationUsage;

	internal byte usageIndex;

	#endregion
}

public partial class Query : IDisposable
{
	#region Methods.

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Members.

	internal unsafe IDirect3DQuery9* pQuery;

	#endregion
}

public partial class StateBlock : IDisposable
{
	#region Methods.

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Members.

	internal unsafe IDirect3DStateBlock9* pStateBlock;

	#endregion
}

public partial class CustomStateBlock : IDisposable
{
	#region Constructors.

	/// <summary>
	/// Keeps only the device; this constructor leaves pStateBlock unset.
	/// </summary>
	public CustomStateBlock(Device device)
	{
		this.device = device;
	}

	#endregion

	#region Methods.

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion

	#region Members.

	internal Device device;

	internal unsafe IDirect3DStateBlock9* pStateBlock;

	#endregion
}
}
