/*
 * Wraps the native Direct3D 9 objects: creating a device, reading texture-stage and sampler
 * states, copying between surfaces and releasing COM references. Each dispose method releases its
 * pointer and nulls it, so a repeated call does nothing. Device creation fills the present
 * parameters from its arguments and builds the helper objects only after the native device exists.
 * Surface copies fetch the device from the resource and release it in a finally block.
 */
using System;
using System.Runtime.InteropServices;

namespace DirectX.Direct3D9
{
public partial class Factory
{
	#region Methods.

	internal unsafe void InternalDispose()
	{
		// The null check together with the null assignment below makes a second call harmless.
		if(m_pD3D9 != null)
		{
			((IUnknown*)m_pD3D9)->Release();
			m_pD3D9 = null;
		}
	}

	#endregion
}

public partial class AdapterModeCollection
{
	#region Properties.

	public int Count
	{
		get
		{
			// Not cached: every read asks the adapter for the mode count of this format.
			return adapter.GetAdapterModeCount(format);
		}
	}

	#endregion
}

public partial class Device
{
	#region Methods.

	private unsafe void CreateInternal(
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
	bool windowed,
	bool autoDepthStencil,
	Format autoDepthStencilFormat,
	PresentFlags presentFlags,
	int fullScreenRefreshRate,
	PresentInterval presentationInterval)
	{
		_D3DPRESENT_PARAMETERS_ presentParameters;
		presentParameters.BackBufferWidth = (uint)backBufferWidth;
		presentParameters.BackBufferHeight = (uint)backBufferHeight;
		presentParameters.BackBufferFormat = (int)backBufferFormat;
		presentParameters.BackBufferCount = (uint)backBufferCount;
		presentParameters.MultiSampleType = (int)multiSample;
		presentParameters.MultiSampleQuality = (uint)multiSampleQuality;
		presentParameters.SwapEffect = (int)swapEffect;
		// The focus window also serves as the device window in the present parameters.
		presentParameters.hDeviceWindow = (void*)focusWindow;
		// The native struct takes integers, so booleans become 1 or 0.
		presentParameters.Windowed = windowed ? 1 : 0;
		presentParameters.EnableAutoDepthStencil = autoDepthStencil ? 1 : 0;
		presentParameters.AutoDepthStencilFormat = (int)autoDepthStencilFormat;
		presentParameters.Flags = (uint)presentFlags;
		presentParameters.FullScreen_RefreshRateInHz = (uint)fullScreenRefreshRate;
		presentParameters.PresentationInterval = (uint)presentationInterval;

		IDirect3DDevice9* pDevice = null;
		int hr = adapter.m_pD3D9->CreateDevice(adapter.id, (int)deviceType, (void*)focusWindow, (uint)createFlags, &presentParameters, &pDevice);
		// A negative HRESULT means failure; the pointer and helper objects are then left unset.
		if(hr < 0)
			throw NativeMethods.GenerateException(hr);
		m_pD3DDevice = pDevice;

		// These helpers are built only after m_pD3DDevice is set, since each receives this device.
		input = new DeviceInput(this);
		vertexProcessing = new VertexProcessing(this);
		pixelProcessing = new PixelProcessing(this);
		primitiveProcessing = new PrimitiveProcessing(this);
		output = new DeviceOutput(this);
		swapChains = new SwapChains(this);
		cursor = new DeviceCursor(this);
	}

	internal unsafe void InternalDispose()
	{
		// Releasing once and nulling keeps the reference from being released twice.
		if(m_pD3DDevice != null)
		{
			((IUnknown*)m_pD3DDevice)->Release();
			m_pD3DDevice = null;
		}
	}

	#endregion
}

public partial class TextureStage
{
	#region Methods.

	private unsafe uint GetState(_D3DTEXTURESTAGESTATETYPE type)
	{
		uint value;
		int hr = device.m_pD3DDevice->GetTextureStageState((uint)stage, type, &value);
		// Negative HRESULTs become exceptions, so the returned value is only what the device
		// actually wrote.
		if(hr < 0)
			throw NativeMethods.GenerateException(hr);
		return value;
	}

	#endregion
}

public partial class Sampler
{
	#region Methods.

	private unsafe uint GetState(_D3DSAMPLERSTATETYPE type)
	{
		uint value;
		int hr = device.m_pD3DDevice->GetSamplerState((uint)id, type, &value);
		// Negative HRESULTs become exceptions, so the returned value is only what the device
		// actually wrote.
		if(hr < 0)
			throw NativeMethods.GenerateException(hr);
		return value;
	}

	#endregion
}

public partial class Surface
{
	#region Methods.

	private unsafe void Update(nint pDestPoint, Surface source, nint pSourceRect)
	{
		IDirect3DDevice9* pDevice = null;
		// GetDevice gives a counted reference, released in the finally block even when the copy
		// fails.
		NativeMethods.CheckResult(D3D9Resource->GetDevice(&pDevice));
		try
		{
			// The nint arguments are cast straight to native pointers, so a zero value reaches the
			// device as a null rectangle or point.
			NativeMethods.CheckResult(pDevice->UpdateSurface(source.D3D9Surface, (tagRECT*)pSourceRect, D3D9Surface, (tagPOINT*)pDestPoint));
		}
		finally
		{
			((IUnknown*)pDevice)->Release();
		}
	}

	private unsafe void StretchRect(nint pDestRect, Surface source, nint pSourceRect, TextureFilter filter)
	{
		IDirect3DDevice9* pDevice = null;
		// GetDevice gives a counted reference, released in the finally block even when the stretch
		// fails.
		NativeMethods.CheckResult(D3D9Resource->GetDevice(&pDevice));
		try
		{
			// Both rectangles may be zero and then arrive as null pointers; the filter is passed
			// as its integer value.
			NativeMethods.CheckResult(pDevice->StretchRect(source.D3D9Surface, (tagRECT*)pSourceRect, D3D9Surface, (tagRECT*)pDestRect, (int)filter));
		}
		finally
		{
			((IUnknown*)pDevice)->Release();
		}
	}

	#endregion
}

public partial class SwapChain
{
	#region Methods.

	internal unsafe void InternalDispose()
	{
		if(buffers != null)
		{
			// The back-buffer collection is disposed before the swap chain pointer is released.
			buffers.InternalDispose();
			buffers = null;
		}
		if(pSwapChain != null)
		{
			// The registry is keyed by the pointer value, so the entry is removed while pSwapChain
			// still holds it, before the release and nulling.
			knownSwapChains.Remove(new IntPtr((void*)pSwapChain));
			((IUnknown*)pSwapChain)->Release();
			pSwapChain = null;
		}
	}

	#endregion
}

public partial class VertexShader
{
	#region Methods.

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Runs the same whether disposing is true or false: release once, then null.
		if(pVertexShader != null)
		{
			((IUnknown*)pVertexShader)->Release();
			pVertexShader = null;
		}
	}

	#endregion
}

public partial class PixelShader
{
	#region Methods.

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Runs the same whether disposing is true or false: release once, then null.
		if(pPixelShader != null)
		{
			((IUnknown*)pPixelShader)->Release();
			pPixelShader = null;
		}
	}

	#endregion
}

public partial class VertexDeclaration
{
	#region Methods.

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Runs the same whether disposing is true or false: release once, then null.
		if(pVertexDeclaration != null)
		{
			((IUnknown*)pVertexDeclaration)->Release();
			pVertexDeclaration = null;
		}
	}

	#endregion
}

public partial class Query
{
	#region Methods.

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Runs the same whether disposing is true or false: release once, then null.
		if(pQuery != null)
		{
			((IUnknown*)pQuery)->Release();
			pQuery = null;
		}
	}

	#endregion
}

public partial class StateBlock
{
	#region Methods.

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Runs the same whether disposing is true or false: release once, then null.
		if(pStateBlock != null)
		{
			((IUnknown*)pStateBlock)->Release();
			pStateBlock = null;
		}
	}

	#endregion
}

public partial class CustomStateBlock
{
	#region Methods.

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Runs the same whether disposing is true or false: release once, then null.
		if(pStateBlock != null)
		{
			((IUnknown*)pStateBlock)->Release();
			pStateBlock = null;
		}
	}

	#endregion
}
}
