// Native Direct3D 10 and D3DX10 COM interfaces (d3d10.h, d3dx10.h): each is the vtable pointer,
// with one method per slot the library calls, through the slot index of the Windows SDK header order.
// An interface nothing calls through stays an empty struct.
using System.Runtime.CompilerServices;

/// <summary>
/// Each method casts one vtable slot to an unmanaged function pointer and passes the struct's own
/// address as the COM this pointer. That address is the interface pointer only while the struct is
/// reached through a pointer to the native object; a method called on a copy in a local would pass
/// the copy's address instead.
/// </summary>
public unsafe struct ID3D10Device
{
	/// <summary>
	/// The only field, at offset 0 as the COM layout requires, so the struct's address and the
	/// interface pointer are the same. Slots 0 to 2 are IUnknown's QueryInterface, AddRef and
	/// Release, so the first device method here uses slot 3.
	/// </summary>
	public void** lpVtbl;

	/// <summary>
	/// StartSlot and NumBuffers select a run of consecutive slots, and ppConstantBuffers must point
	/// to NumBuffers entries; StartSlot 2 with NumBuffers 3 sets slots 2, 3 and 4.
	/// </summary>
	public void VSSetConstantBuffers(uint StartSlot, uint NumBuffers, ID3D10Buffer** ppConstantBuffers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10Buffer**, void>)lpVtbl[3])(Unsafe.AsPointer(ref this), StartSlot, NumBuffers, ppConstantBuffers);
	}

	public void PSSetShaderResources(uint StartSlot, uint NumViews, ID3D10ShaderResourceView** ppShaderResourceViews)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10ShaderResourceView**, void>)lpVtbl[4])(Unsafe.AsPointer(ref this), StartSlot, NumViews, ppShaderResourceViews);
	}

	public void PSSetSamplers(uint StartSlot, uint NumSamplers, ID3D10SamplerState** ppSamplers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10SamplerState**, void>)lpVtbl[6])(Unsafe.AsPointer(ref this), StartSlot, NumSamplers, ppSamplers);
	}

	public void PSSetConstantBuffers(uint StartSlot, uint NumBuffers, ID3D10Buffer** ppConstantBuffers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10Buffer**, void>)lpVtbl[10])(Unsafe.AsPointer(ref this), StartSlot, NumBuffers, ppConstantBuffers);
	}

	/// <summary>
	/// The buffer, stride and offset arrays are parallel: entry i of each describes input slot
	/// StartSlot + i, so all three need NumBuffers entries.
	/// </summary>
	public void IASetVertexBuffers(uint StartSlot, uint NumBuffers, ID3D10Buffer** ppVertexBuffers, uint* pStrides, uint* pOffsets)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10Buffer**, uint*, uint*, void>)lpVtbl[12])(Unsafe.AsPointer(ref this), StartSlot, NumBuffers, ppVertexBuffers, pStrides, pOffsets);
	}

	public void GSSetConstantBuffers(uint StartSlot, uint NumBuffers, ID3D10Buffer** ppConstantBuffers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10Buffer**, void>)lpVtbl[16])(Unsafe.AsPointer(ref this), StartSlot, NumBuffers, ppConstantBuffers);
	}

	public void VSSetShaderResources(uint StartSlot, uint NumViews, ID3D10ShaderResourceView** ppShaderResourceViews)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10ShaderResourceView**, void>)lpVtbl[19])(Unsafe.AsPointer(ref this), StartSlot, NumViews, ppShaderResourceViews);
	}

	public void VSSetSamplers(uint StartSlot, uint NumSamplers, ID3D10SamplerState** ppSamplers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10SamplerState**, void>)lpVtbl[20])(Unsafe.AsPointer(ref this), StartSlot, NumSamplers, ppSamplers);
	}

	public void GSSetShaderResources(uint StartSlot, uint NumViews, ID3D10ShaderResourceView** ppShaderResourceViews)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10ShaderResourceView**, void>)lpVtbl[22])(Unsafe.AsPointer(ref this), StartSlot, NumViews, ppShaderResourceViews);
	}

	public void GSSetSamplers(uint StartSlot, uint NumSamplers, ID3D10SamplerState** ppSamplers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10SamplerState**, void>)lpVtbl[23])(Unsafe.AsPointer(ref this), StartSlot, NumSamplers, ppSamplers);
	}

	/// <summary>
	/// Copies CPU memory into one subresource; SrcRowPitch and SrcDepthPitch are the byte distances
	/// between rows and between slices of pSrcData, e.g. 16 for rows of four 4-byte texels.
	/// </summary>
	public void UpdateSubresource(ID3D10Resource* pDstResource, uint DstSubresource, D3D10_BOX* pDstBox, void* pSrcData, uint SrcRowPitch, uint SrcDepthPitch)
	{
		((delegate* unmanaged<void*, ID3D10Resource*, uint, D3D10_BOX*, void*, uint, uint, void>)lpVtbl[34])(Unsafe.AsPointer(ref this), pDstResource, DstSubresource, pDstBox, pSrcData, SrcRowPitch, SrcDepthPitch);
	}

	/// <summary>
	/// The Get methods fill caller-owned arrays with interface pointers, and by the COM rule for
	/// returned interfaces each non-null entry carries a reference that the caller releases.
	/// </summary>
	public void VSGetConstantBuffers(uint StartSlot, uint NumBuffers, ID3D10Buffer** ppConstantBuffers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10Buffer**, void>)lpVtbl[39])(Unsafe.AsPointer(ref this), StartSlot, NumBuffers, ppConstantBuffers);
	}

	public void PSGetShaderResources(uint StartSlot, uint NumViews, ID3D10ShaderResourceView** ppShaderResourceViews)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10ShaderResourceView**, void>)lpVtbl[40])(Unsafe.AsPointer(ref this), StartSlot, NumViews, ppShaderResourceViews);
	}

	public void PSGetSamplers(uint StartSlot, uint NumSamplers, ID3D10SamplerState** ppSamplers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10SamplerState**, void>)lpVtbl[42])(Unsafe.AsPointer(ref this), StartSlot, NumSamplers, ppSamplers);
	}

	public void PSGetConstantBuffers(uint StartSlot, uint NumBuffers, ID3D10Buffer** ppConstantBuffers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10Buffer**, void>)lpVtbl[44])(Unsafe.AsPointer(ref this), StartSlot, NumBuffers, ppConstantBuffers);
	}

	/// <summary>
	/// Fills the same three parallel arrays that IASetVertexBuffers takes, NumBuffers entries each,
	/// starting at StartSlot.
	/// </summary>
	public void IAGetVertexBuffers(uint StartSlot, uint NumBuffers, ID3D10Buffer** ppVertexBuffers, uint* pStrides, uint* pOffsets)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10Buffer**, uint*, uint*, void>)lpVtbl[46])(Unsafe.AsPointer(ref this), StartSlot, NumBuffers, ppVertexBuffers, pStrides, pOffsets);
	}

	public void GSGetConstantBuffers(uint StartSlot, uint NumBuffers, ID3D10Buffer** ppConstantBuffers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10Buffer**, void>)lpVtbl[48])(Unsafe.AsPointer(ref this), StartSlot, NumBuffers, ppConstantBuffers);
	}

	public void VSGetShaderResources(uint StartSlot, uint NumViews, ID3D10ShaderResourceView** ppShaderResourceViews)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10ShaderResourceView**, void>)lpVtbl[51])(Unsafe.AsPointer(ref this), StartSlot, NumViews, ppShaderResourceViews);
	}

	public void VSGetSamplers(uint StartSlot, uint NumSamplers, ID3D10SamplerState** ppSamplers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10SamplerState**, void>)lpVtbl[52])(Unsafe.AsPointer(ref this), StartSlot, NumSamplers, ppSamplers);
	}

	public void GSGetShaderResources(uint StartSlot, uint NumViews, ID3D10ShaderResourceView** ppShaderResourceViews)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10ShaderResourceView**, void>)lpVtbl[54])(Unsafe.AsPointer(ref this), StartSlot, NumViews, ppShaderResourceViews);
	}

	public void GSGetSamplers(uint StartSlot, uint NumSamplers, ID3D10SamplerState** ppSamplers)
	{
		((delegate* unmanaged<void*, uint, uint, ID3D10SamplerState**, void>)lpVtbl[55])(Unsafe.AsPointer(ref this), StartSlot, NumSamplers, ppSamplers);
	}

	/// <summary>
	/// Unlike the state setters, creation methods return an HRESULT, where a negative value reports
	/// failure.
	/// </summary>
	public int CreateBuffer(D3D10_BUFFER_DESC* pDesc, D3D10_SUBRESOURCE_DATA* pInitialData, ID3D10Buffer** ppBuffer)
	{
		return ((delegate* unmanaged<void*, D3D10_BUFFER_DESC*, D3D10_SUBRESOURCE_DATA*, ID3D10Buffer**, int>)lpVtbl[71])(Unsafe.AsPointer(ref this), pDesc, pInitialData, ppBuffer);
	}

	/// <summary>
	/// BytecodeLength is the pointer-sized byte count at pShaderBytecode, and pSODeclaration points
	/// to NumEntries stream-output entries.
	/// </summary>
	public int CreateGeometryShaderWithStreamOutput(void* pShaderBytecode, nuint BytecodeLength, D3D10_SO_DECLARATION_ENTRY* pSODeclaration, uint NumEntries, uint OutputStreamStride, ID3D10GeometryShader** ppGeometryShader)
	{
		return ((delegate* unmanaged<void*, void*, nuint, D3D10_SO_DECLARATION_ENTRY*, uint, uint, ID3D10GeometryShader**, int>)lpVtbl[81])(Unsafe.AsPointer(ref this), pShaderBytecode, BytecodeLength, pSODeclaration, NumEntries, OutputStreamStride, ppGeometryShader);
	}

	/// <summary>
	/// Methods appear out of slot order; only each method's own index, here 68, decides which
	/// native method runs, so moving a method within the struct changes nothing while changing an
	/// index does.
	/// </summary>
	public int SetPrivateDataInterface(_GUID* guid, IUnknown* pData)
	{
		return ((delegate* unmanaged<void*, _GUID*, IUnknown*, int>)lpVtbl[68])(Unsafe.AsPointer(ref this), guid, pData);
	}

	/// <summary>
	/// Writes a bit mask of support flags for Format into *pFormatSupport; the HRESULT says whether
	/// that value can be used.
	/// </summary>
	public int CheckFormatSupport(DXGI_FORMAT Format, uint* pFormatSupport)
	{
		return ((delegate* unmanaged<void*, DXGI_FORMAT, uint*, int>)lpVtbl[90])(Unsafe.AsPointer(ref this), Format, pFormatSupport);
	}

	/// <summary>
	/// Void in the native header, so the function pointer type ends in void and there is no status
	/// to check.
	/// </summary>
	public void CheckCounterInfo(D3D10_COUNTER_INFO* pCounterInfo)
	{
		((delegate* unmanaged<void*, D3D10_COUNTER_INFO*, void>)lpVtbl[92])(Unsafe.AsPointer(ref this), pCounterInfo);
	}
}

/// <summary>
/// Its methods fill slots 3 to 6, which is why ID3D10Resource and ID3D10View below begin numbering
/// at 7.
/// </summary>
public unsafe struct ID3D10DeviceChild
{
	public void** lpVtbl;

	/// <summary>
	/// The device comes back through ppDevice as an added reference that the caller releases.
	/// </summary>
	public void GetDevice(ID3D10Device** ppDevice)
	{
		((delegate* unmanaged<void*, ID3D10Device**, void>)lpVtbl[3])(Unsafe.AsPointer(ref this), ppDevice);
	}

	public int SetPrivateDataInterface(_GUID* guid, IUnknown* pData)
	{
		return ((delegate* unmanaged<void*, _GUID*, IUnknown*, int>)lpVtbl[6])(Unsafe.AsPointer(ref this), guid, pData);
	}
}

public unsafe struct ID3D10Resource
{
	public void** lpVtbl;

	/// <summary>
	/// This overload takes an int*, so it sits beside object.GetType() rather than hiding it; the
	/// dimension comes back as a plain int.
	/// </summary>
	public void GetType(int* rType)
	{
		((delegate* unmanaged<void*, int*, void>)lpVtbl[7])(Unsafe.AsPointer(ref this), rType);
	}

	public void SetEvictionPriority(uint EvictionPriority)
	{
		((delegate* unmanaged<void*, uint, void>)lpVtbl[8])(Unsafe.AsPointer(ref this), EvictionPriority);
	}

	/// <summary>
	/// Returns the priority as the call's result rather than through an out pointer, so the
	/// function pointer type ends in uint.
	/// </summary>
	public uint GetEvictionPriority()
	{
		return ((delegate* unmanaged<void*, uint>)lpVtbl[9])(Unsafe.AsPointer(ref this));
	}
}

/// <summary>
/// Map and Unmap sit at 10 and 11 because the ID3D10Resource methods take slots 7 to 9.
/// </summary>
public unsafe struct ID3D10Buffer
{
	public void** lpVtbl;

	/// <summary>
	/// On success *ppData points at the buffer's memory until Unmap; MapType has to fit the CPU
	/// access the buffer was created with, e.g. D3D10_MAP_READ needs read access.
	/// </summary>
	public int Map(D3D10_MAP MapType, uint MapFlags, void** ppData)
	{
		return ((delegate* unmanaged<void*, D3D10_MAP, uint, void**, int>)lpVtbl[10])(Unsafe.AsPointer(ref this), MapType, MapFlags, ppData);
	}

	/// <summary>
	/// Belongs after each successful Map; the pointer from Map must not be used after it.
	/// </summary>
	public void Unmap()
	{
		((delegate* unmanaged<void*, void>)lpVtbl[11])(Unsafe.AsPointer(ref this));
	}

	public void GetDesc(D3D10_BUFFER_DESC* pDesc)
	{
		((delegate* unmanaged<void*, D3D10_BUFFER_DESC*, void>)lpVtbl[12])(Unsafe.AsPointer(ref this), pDesc);
	}
}

public unsafe struct ID3D10Texture1D
{
	public void** lpVtbl;

	/// <summary>
	/// Textures map one subresource at a time, so Map and Unmap take its index; a 1D mapping has a
	/// single row, so only a data pointer comes back.
	/// </summary>
	public int Map(uint Subresource, D3D10_MAP MapType, uint MapFlags, void** ppData)
	{
		return ((delegate* unmanaged<void*, uint, D3D10_MAP, uint, void**, int>)lpVtbl[10])(Unsafe.AsPointer(ref this), Subresource, MapType, MapFlags, ppData);
	}

	public void Unmap(uint Subresource)
	{
		((delegate* unmanaged<void*, uint, void>)lpVtbl[11])(Unsafe.AsPointer(ref this), Subresource);
	}

	public void GetDesc(D3D10_TEXTURE1D_DESC* pDesc)
	{
		((delegate* unmanaged<void*, D3D10_TEXTURE1D_DESC*, void>)lpVtbl[12])(Unsafe.AsPointer(ref this), pDesc);
	}
}

public unsafe struct ID3D10Texture2D
{
	public void** lpVtbl;

	/// <summary>
	/// The pointer and RowPitch come back in a D3D10_MAPPED_TEXTURE2D; rows must be stepped by
	/// RowPitch, which can exceed width times texel size.
	/// </summary>
	public int Map(uint Subresource, D3D10_MAP MapType, uint MapFlags, D3D10_MAPPED_TEXTURE2D* pMappedTex2D)
	{
		return ((delegate* unmanaged<void*, uint, D3D10_MAP, uint, D3D10_MAPPED_TEXTURE2D*, int>)lpVtbl[10])(Unsafe.AsPointer(ref this), Subresource, MapType, MapFlags, pMappedTex2D);
	}

	public void Unmap(uint Subresource)
	{
		((delegate* unmanaged<void*, uint, void>)lpVtbl[11])(Unsafe.AsPointer(ref this), Subresource);
	}

	public void GetDesc(D3D10_TEXTURE2D_DESC* pDesc)
	{
		((delegate* unmanaged<void*, D3D10_TEXTURE2D_DESC*, void>)lpVtbl[12])(Unsafe.AsPointer(ref this), pDesc);
	}
}

public unsafe struct ID3D10Texture3D
{
	public void** lpVtbl;

	/// <summary>
	/// As for 2D, with DepthPitch added as the byte step between slices.
	/// </summary>
	public int Map(uint Subresource, D3D10_MAP MapType, uint MapFlags, D3D10_MAPPED_TEXTURE3D* pMappedTex3D)
	{
		return ((delegate* unmanaged<void*, uint, D3D10_MAP, uint, D3D10_MAPPED_TEXTURE3D*, int>)lpVtbl[10])(Unsafe.AsPointer(ref this), Subresource, MapType, MapFlags, pMappedTex3D);
	}

	public void Unmap(uint Subresource)
	{
		((delegate* unmanaged<void*, uint, void>)lpVtbl[11])(Unsafe.AsPointer(ref this), Subresource);
	}

	public void GetDesc(D3D10_TEXTURE3D_DESC* pDesc)
	{
		((delegate* unmanaged<void*, D3D10_TEXTURE3D_DESC*, void>)lpVtbl[12])(Unsafe.AsPointer(ref this), pDesc);
	}
}

/// <summary>
/// GetBufferPointer gives the start of the blob's bytes and GetBufferSize their length, both usable
/// until the blob is released.
/// </summary>
public unsafe struct ID3D10Blob
{
	public void** lpVtbl;

	public void* GetBufferPointer()
	{
		return ((delegate* unmanaged<void*, void*>)lpVtbl[3])(Unsafe.AsPointer(ref this));
	}

	/// <summary>
	/// The size is a pointer-sized nuint, matching SIZE_T.
	/// </summary>
	public nuint GetBufferSize()
	{
		return ((delegate* unmanaged<void*, nuint>)lpVtbl[4])(Unsafe.AsPointer(ref this));
	}
}

public unsafe struct ID3D10View
{
	public void** lpVtbl;

	/// <summary>
	/// Slot 7 follows the four ID3D10DeviceChild methods; the resource comes back as an added
	/// reference.
	/// </summary>
	public void GetResource(ID3D10Resource** ppResource)
	{
		((delegate* unmanaged<void*, ID3D10Resource**, void>)lpVtbl[7])(Unsafe.AsPointer(ref this), ppResource);
	}
}

public unsafe struct ID3D10Asynchronous
{
	public void** lpVtbl;

	/// <summary>
	/// DataSize is the byte size of pData; a non-negative result other than S_OK, such as S_FALSE,
	/// is not a failure.
	/// </summary>
	public int GetData(void* pData, uint DataSize, uint GetDataFlags)
	{
		return ((delegate* unmanaged<void*, void*, uint, uint, int>)lpVtbl[9])(Unsafe.AsPointer(ref this), pData, DataSize, GetDataFlags);
	}
}

/// <summary>
/// The empty interfaces still carry lpVtbl, so pointers to them are real COM objects that can be
/// passed along, as ID3D10SamplerState** is by the sampler setters above.
/// </summary>
public unsafe struct ID3D10Query { public void** lpVtbl; }

public unsafe struct ID3D10Predicate { public void** lpVtbl; }

public unsafe struct ID3D10Counter { public void** lpVtbl; }

public unsafe struct ID3D10BlendState { public void** lpVtbl; }

public unsafe struct ID3D10DepthStencilState { public void** lpVtbl; }

public unsafe struct ID3D10RasterizerState { public void** lpVtbl; }

public unsafe struct ID3D10SamplerState { public void** lpVtbl; }

public unsafe struct ID3D10ShaderResourceView { public void** lpVtbl; }

public unsafe struct ID3D10RenderTargetView { public void** lpVtbl; }

public unsafe struct ID3D10DepthStencilView { public void** lpVtbl; }

public unsafe struct ID3D10VertexShader { public void** lpVtbl; }

public unsafe struct ID3D10PixelShader { public void** lpVtbl; }

public unsafe struct ID3D10GeometryShader { public void** lpVtbl; }

public unsafe struct ID3D10InputLayout { public void** lpVtbl; }

public unsafe struct ID3D10Multithread { public void** lpVtbl; }

public unsafe struct ID3D10Debug { public void** lpVtbl; }

public unsafe struct ID3D10SwitchToRef { public void** lpVtbl; }

public unsafe struct ID3D10StateBlock { public void** lpVtbl; }

public unsafe struct ID3D10Effect { public void** lpVtbl; }

public unsafe struct ID3D10EffectPool { public void** lpVtbl; }

public unsafe struct ID3D10EffectVariable { public void** lpVtbl; }

public unsafe struct ID3D10ShaderReflection { public void** lpVtbl; }

public unsafe struct ID3DX10ThreadPump { public void** lpVtbl; }

public unsafe struct ID3DX10DataLoader { public void** lpVtbl; }

public unsafe struct ID3DX10DataProcessor { public void** lpVtbl; }

public unsafe struct ID3DX10Font { public void** lpVtbl; }

public unsafe struct ID3DX10Mesh { public void** lpVtbl; }

public unsafe struct ID3DX10SkinInfo { public void** lpVtbl; }

public unsafe struct ID3DX10Sprite { public void** lpVtbl; }

public unsafe struct ID3DXMatrixStack { public void** lpVtbl; }

