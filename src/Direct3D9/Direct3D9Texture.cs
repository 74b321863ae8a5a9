/*
 * Managed wrappers for 2D and volume textures and their per-level children. On first access,
 * Texture.Surfaces and VolumeTexture.Volumes build one wrapper for each mip level by querying the
 * native texture level by level, and keep that set until the texture is disposed. Disposal tears
 * down the child wrappers before the texture itself. Volume stores its watchdog under the same
 * GUID as Resource.
 */
using System;
using System.Runtime.InteropServices;

namespace DirectX.Direct3D9
{
public class TextureSurfaces
{
	#region Constructors.

	internal unsafe TextureSurfaces(Texture texture)
	{
		this.texture = texture;
		// One Surface per mip level. For example, a texture with 4 levels yields slots 0 to 3,
		// each filled from GetSurfaceLevel.
		surfaces = new Surface[texture.D3D9BaseTexture->GetLevelCount()];
		for(int i = 0; i < surfaces.Length; i++)
		{
			IDirect3DSurface9* pSurface = null;
			NativeMethods.CheckResult(texture.D3D9Texture->GetSurfaceLevel((uint)i, &pSurface));
			// Wrapped before the getter's reference is released, so the pointer is still valid
			// when Surface receives it.
			surfaces[i] = new Surface(pSurface);
			((IUnknown*)pSurface)->Release();
		}
	}

	#endregion

	#region Methods.

	/// <summary>
	/// No per-slot check is made because each constructor pass stores a new Surface in its slot.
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

	protected Texture texture;

	protected Surface[] surfaces;

	#endregion
}

public class Texture : BaseTexture
{
	#region Properties.

	public TextureSurfaces Surfaces
	{
		get
		{
			if(surfaces == null)
				surfaces = new TextureSurfaces(this);
			return surfaces;
		}
	}

	internal unsafe IDirect3DTexture9* D3D9Texture
	{
		get
		{
			return (IDirect3DTexture9*)pUnknown;
		}
	}

	#endregion

	#region Constructors.

	internal unsafe Texture(IDirect3DTexture9* pTexture)
	: base((IDirect3DBaseTexture9*)(pTexture))
	{
	}

	#endregion

	#region Methods.

	private void ReleaseSurfaces()
	{
		if(surfaces != null)
		{
			surfaces.InternalDispose();
			surfaces = null;
		}
	}

	/// <summary>
	/// Child surfaces are released first, and the base disposal runs in finally so it still happens
	/// if a surface throws. The finalizer path skips the managed children.
	/// </summary>
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if(disposing)
		{
			try
			{
				ReleaseSurfaces();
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

	protected TextureSurfaces surfaces;

	#endregion
}

public class VolumeTextureVolumes
{
	#region Constructors.

	internal unsafe VolumeTextureVolumes(VolumeTexture texture)
	{
		this.texture = texture;
		// Same per-level scheme as TextureSurfaces, using Volume wrappers obtained from
		// GetVolumeLevel.
		volumes = new Volume[texture.D3D9BaseTexture->GetLevelCount()];
		for(int i = 0; i < volumes.Length; i++)
		{
			IDirect3DVolume9* pVolume = null;
			NativeMethods.CheckResult(texture.D3D9VolumeTexture->GetVolumeLevel((uint)i, &pVolume));
			volumes[i] = new Volume(pVolume);
			((IUnknown*)pVolume)->Release();
		}
	}

	#endregion

	#region Methods.

	/// <summary>
	/// Unlike TextureSurfaces, each slot is checked for null before it is disposed.
	/// </summary>
	internal void InternalDispose()
	{
		for(int i = 0; i < volumes.Length; i++)
		{
			if(volumes[i] != null)
			{
				((IDisposable)volumes[i]).Dispose();
				volumes[i] = null;
			}
		}
		volumes = null;
	}

	#endregion

	#region Members.

	protected VolumeTexture texture;

	protected Volume[] volumes;

	#endregion
}

public class VolumeTexture : BaseTexture
{
	#region Properties.

	public VolumeTextureVolumes Volumes
	{
		get
		{
			if(volumes == null)
				volumes = new VolumeTextureVolumes(this);
			return volumes;
		}
	}

	internal unsafe IDirect3DVolumeTexture9* D3D9VolumeTexture
	{
		get
		{
			return (IDirect3DVolumeTexture9*)pUnknown;
		}
	}

	#endregion

	#region Constructors.

	internal unsafe VolumeTexture(IDirect3DVolumeTexture9* pTexture)
	: base((IDirect3DBaseTexture9*)(pTexture))
	{
	}

	#endregion

	#region Methods.

	private void ReleaseVolumes()
	{
		if(volumes != null)
		{
			volumes.InternalDispose();
			volumes = null;
		}
	}

	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if(disposing)
		{
			try
			{
				ReleaseVolumes();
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

	protected VolumeTextureVolumes volumes;

	#endregion
}

/// <summary>
/// Derives from DirectXObject directly rather than from Resource, so it supplies its own
/// SetWatchDog.
/// </summary>
public class Volume : DirectXObject
{
	#region Constructors.

	internal unsafe Volume(IDirect3DVolume9* pVolume)
	: base((IUnknown*)(pVolume))
	{
	}

	#endregion

	#region Properties.

	protected unsafe IDirect3DVolume9* D3D9Volume
	{
		get
		{
			return (IDirect3DVolume9*)pUnknown;
		}
	}
	#endregion

	#region Methods.

	protected override unsafe void SetWatchDog(WatchDog* pDog)
	{
		// Reuses Resource.WatchDogGuid, so volumes and resources store the watchdog under one
		// shared key.
		Guid guid = Resource.WatchDogGuid;
		NativeMethods.CheckResult(D3D9Volume->SetPrivateData((_GUID*)&guid, pDog, (uint)sizeof(WatchDog*), 1));
	}

	#endregion
}
}
