/*
 * Provides the common base for the geometry, pixel and vertex shader stages. The base builds
 * constant, resource and sampler collections that each hold this stage. Their setters call back
 * into SetConstant, SetResource or SetSamplerState here, which unwrap the managed object and pass
 * the native pointer to a slot method that each derived stage implements. Each derived stage also
 * reports its shader profile string for the device.
 */
using System;
using System.Runtime.InteropServices;
using DirectX;

namespace DirectX.Direct3D10
{
    public unsafe abstract partial class ShaderStage
    {
        internal ShaderStage(Device device)
        {
            this.device = device;
            // Each collection keeps only a reference to this stage and calls back into it when
            // indexed, so the collections can be built here before the derived part is set up.
            constantBuffer = 
                new ConstantBufferCollection(this);
            resourcesViews =
                new ShaderResourceCollection(this);
            samplers = new SamplerCollection(this);
        }

        #region Declarations
        protected Device	device;
        protected ConstantBufferCollection	constantBuffer;
        protected ShaderResourceCollection	resourcesViews;
        protected SamplerCollection	samplers;
        #endregion

        public abstract String Profile
        {
            get;
        }
        public ConstantBufferCollection Constants
        {
            get
            {
                return constantBuffer;
            }
        }
        public ShaderResourceCollection Resources
        {
            get
            {
                return resourcesViews;
            }
        }
        public SamplerCollection Samplers
        {
            get
            {
                return samplers;
            }
        }

        internal void SetConstant(int index, Buffer buffer)
        {
            // A null buffer is passed on as a null pointer instead of being dereferenced.
            ID3D10Buffer    *pBuffer = ((buffer != null) ? buffer.D3D10Buffer : null);
            SetConstantBuffer(index, pBuffer);
        }
        
        internal void SetResource(int index, ShaderResourceView view)
        {
            ID3D10ShaderResourceView *pView = 
                ((view != null) ? view.D3D10ShaderResourceView : null);
            SetResourceView(index, pView);
        }
        
        internal void SetSamplerState(int index, SamplerState sampler)
        {
            ID3D10SamplerState *pSampler = 
                ((sampler != null) ? sampler.D3D10SamplerState : null);
            SetSampler(index, pSampler);
        }
        
        /// <summary>
        /// Each stage implements these; the slot comes straight from the collection indexer with no
        /// range check here.
        /// </summary>
        protected abstract void SetConstantBuffer(int slot, ID3D10Buffer *pBuffer);
        protected abstract ID3D10Buffer *GetConstantBuffer(int slot);
        protected abstract void SetResourceView(int slot, ID3D10ShaderResourceView *pView);
        protected abstract ID3D10ShaderResourceView *GetResourceView(int slot);
        protected abstract void SetSampler(int slot, ID3D10SamplerState *pSampler);
        protected abstract ID3D10SamplerState *GetSampler(int slot);
    }

    public unsafe partial class GeometryShaderStage : ShaderStage
    {
        internal GeometryShaderStage(Device device) : base(device)
	    {
	    }

        public override String Profile
        {
            get
            {
                // The native call returns a pointer to an ANSI string. PtrToStringAnsi copies it
                // into a managed string, and a null pointer gives null.
                IntPtr interopString = 
                    new IntPtr((void*)NativeMethods.D3D10GetGeometryShaderProfile(device.D3D10Device));
                return Marshal.PtrToStringAnsi(interopString);
            }
        }
    }

    public unsafe partial class PixelShaderStage : ShaderStage
    {
        internal PixelShaderStage(Device device) : base(device)
	    {
	    }

        public override String Profile
        {
            get
            {
                // Follows the same pattern as the geometry stage, using the pixel-shader profile
                // call.
                IntPtr interopString = 
                    new IntPtr((void*)NativeMethods.D3D10GetPixelShaderProfile(device.D3D10Device));
                return Marshal.PtrToStringAnsi(interopString);
            }
        }
    }

    public unsafe partial class VertexShaderStage : ShaderStage
    {
        internal VertexShaderStage(Device device) : base(device)
	    {
	    }

        public override String Profile
        {
            get
            {
                // Follows the same pattern, using the vertex-shader profile call.
                IntPtr interopString = 
                    new IntPtr((void*)NativeMethods.D3D10GetVertexShaderProfile(device.D3D10Device));
                return Marshal.PtrToStringAnsi(interopString);
            }
        }
    }
}
