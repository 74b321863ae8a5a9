/*
 * Reads and writes shader-stage slots on the Direct3D 10 device for the geometry, pixel and vertex
 * stages. The base class turns the native pointer a getter returns into its managed wrapper and
 * then releases that pointer. The three stage classes differ only in the device method prefix, GS,
 * PS or VS, and each call touches exactly one slot.
 */
using System;

namespace DirectX.Direct3D10
{
    public unsafe abstract partial class ShaderStage
    {
        internal Buffer GetConstant(int index)
        {
            // The native getter returns a counted reference, which is released once the wrapper
            // has been looked up.
            ID3D10Buffer *pBuffer = GetConstantBuffer(index);
            // Unlike the two getters below, the pointer reaches FindBuffer even when the slot is
            // empty and null.
            Buffer buffer = Buffer.FindBuffer(pBuffer);
            if (pBuffer != null)
                ((IUnknown*)pBuffer)->Release();
            return buffer;
        }

        internal ShaderResourceView GetResource(int index)
        {
            ID3D10ShaderResourceView *pView = GetResourceView(index);
            // An empty slot returns null before any lookup or release.
            if (pView == null)
                return null;
            // The lookup happens before Release, while the returned reference still keeps the view
            // alive.
            ShaderResourceView view = ShaderResourceView.FindShaderResourceView(pView);
            ((IUnknown*)pView)->Release();
            return view;
        }

        internal SamplerState GetSamplerState(int index)
        {
            ID3D10SamplerState *pSampler = GetSampler(index);
            // An empty slot returns null before any lookup or release.
            if (pSampler == null)
                return null;
            SamplerState sampler = SamplerState.FindSamplerState(pSampler);
            ((IUnknown*)pSampler)->Release();
            return sampler;
        }
    }

    public unsafe partial class GeometryShaderStage
    {
        protected override void SetConstantBuffer(int slot, ID3D10Buffer *pBuffer)
        {
            // The address of the local pointer serves as a one-element array, with count 1
            // starting at slot.
            device.D3D10Device->GSSetConstantBuffers((uint)slot, 1, &pBuffer);
        }

        protected override ID3D10Buffer *GetConstantBuffer(int slot)
        {
            // Starting at null keeps the result null when the native call writes nothing.
            ID3D10Buffer *pBuffer = null;
            device.D3D10Device->GSGetConstantBuffers((uint)slot, 1, &pBuffer);
            return pBuffer;
        }

        protected override void SetResourceView(int slot, ID3D10ShaderResourceView *pView)
        {
            // Binds one view at slot; a null view pointer is passed through as it is.
            device.D3D10Device->GSSetShaderResources((uint)slot, 1, &pView);
        }

        protected override ID3D10ShaderResourceView *GetResourceView(int slot)
        {
            // Starting at null keeps the result null when the native call writes nothing.
            ID3D10ShaderResourceView *pView = null;
            device.D3D10Device->GSGetShaderResources((uint)slot, 1, &pView);
            return pView;
        }

        protected override void SetSampler(int slot, ID3D10SamplerState *pSampler)
        {
            // One sampler at slot, passed as a one-element array.
            device.D3D10Device->GSSetSamplers((uint)slot, 1, &pSampler);
        }

        protected override ID3D10SamplerState *GetSampler(int slot)
        {
            // Starting at null keeps the result null when the native call writes nothing.
            ID3D10SamplerState *pSampler = null;
            device.D3D10Device->GSGetSamplers((uint)slot, 1, &pSampler);
            return pSampler;
        }
    }

    public unsafe partial class PixelShaderStage
    {
        protected override void SetConstantBuffer(int slot, ID3D10Buffer *pBuffer)
        {
            // Same one-slot pattern as the geometry stage, here for the pixel stage.
            device.D3D10Device->PSSetConstantBuffers((uint)slot, 1, &pBuffer);
        }

        protected override ID3D10Buffer *GetConstantBuffer(int slot)
        {
            // Starting at null keeps the result null when the native call writes nothing.
            ID3D10Buffer *pBuffer = null;
            device.D3D10Device->PSGetConstantBuffers((uint)slot, 1, &pBuffer);
            return pBuffer;
        }

        protected override void SetResourceView(int slot, ID3D10ShaderResourceView *pView)
        {
            // Binds one view at slot for the pixel stage.
            device.D3D10Device->PSSetShaderResources((uint)slot, 1, &pView);
        }

        protected override ID3D10ShaderResourceView *GetResourceView(int slot)
        {
            ID3D10ShaderResourceView *pView = null;
            // Starting at null keeps the result null when the native call writes nothing.
            device.D3D10Device->PSGetShaderResources((uint)slot, 1, &pView);
            return pView;
        }

        protected override void SetSampler(int slot, ID3D10SamplerState *pSampler)
        {
            // One sampler at slot for the pixel stage.
            device.D3D10Device->PSSetSamplers((uint)slot, 1, &pSampler);
        }

        protected override ID3D10SamplerState *GetSampler(int slot)
        {
            ID3D10SamplerState *pSampler = null;
            // Starting at null keeps the result null when the native call writes nothing.
            device.D3D10Device->PSGetSamplers((uint)slot, 1, &pSampler);
            return pSampler;
        }
    }

    public unsafe partial class VertexShaderStage
    {
        protected override void SetConstantBuffer(int slot, ID3D10Buffer *pBuffer)
        {
            // Same one-slot pattern for the vertex stage.
            device.D3D10Device->VSSetConstantBuffers((uint)slot, 1, &pBuffer);
        }

        protected override ID3D10Buffer *GetConstantBuffer(int slot)
        {
            ID3D10Buffer *pBuffer = null;
            // Starting at null keeps the result null when the native call writes nothing.
            device.D3D10Device->VSGetConstantBuffers((uint)slot, 1, &pBuffer);
            return pBuffer;
        }

        protected override void SetResourceView(int slot, ID3D10ShaderResourceView *pView)
        {
            // Binds one view at slot for the vertex stage.
            device.D3D10Device->VSSetShaderResources((uint)slot, 1, &pView);
        }

        protected override ID3D10ShaderResourceView *GetResourceView(int slot)
        {
            ID3D10ShaderResourceView *pView = null;
            // Starting at null keeps the result null when the native call writes nothing.
            device.D3D10Device->VSGetShaderResources((uint)slot, 1, &pView);
            return pView;
        }

        protected override void SetSampler(int slot, ID3D10SamplerState *pSampler)
        {
            // One sampler at slot for the vertex stage.
            device.D3D10Device->VSSetSamplers((uint)slot, 1, &pSampler);
        }

        protected override ID3D10SamplerState *GetSampler(int slot)
        {
            ID3D10SamplerState *pSampler = null;
            // Starting at null keeps the result null when the native call writes nothing.
            device.D3D10Device->VSGetSamplers((uint)slot, 1, &pSampler);
            return pSampler;
        }
    }
}
