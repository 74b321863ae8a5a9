/*
 * Wraps a native geometry shader, either adopting an existing pointer or creating one with a
 * stream-output declaration. The public constructors call CreateInternal, which turns each
 * StreamOutElement into a native entry. It copies the semantic names into ANSI memory that is
 * freed afterwards, then stores and registers the new pointer. FindGeometryShader maps a native
 * pointer back to a single wrapper.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	public partial class GeometryShader : Shader
	{
		internal unsafe GeometryShader(ID3D10GeometryShader* pGeometryShader) : base((ID3D10DeviceChild*)pGeometryShader)
		{
		}
		#region Constructors

		public unsafe GeometryShader(
			Device device,
			ShaderByteCode bytecode,
			StreamOutElement[] streamOut,
			int stride) : base(null)
		{
			// If CreateInternal throws, the caller never receives this object, so the finally
			// block disposes whatever the base already holds.
			bool success = false;
			try
			{
				this.CreateInternal(device, bytecode, streamOut, stride);
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		public unsafe GeometryShader(
			Device device,
			ShaderByteCode bytecode,
			StreamOutElement[] streamOut) : base(null)
		{
			bool success = false;
			try
			{
				this.CreateInternal(device, bytecode, streamOut, 0);
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}
		#endregion
		#region CreateInternal
		// Creates the geometry shader with its stream-output declaration; stride 0: the elements' size.
		internal unsafe void CreateInternal(Device device, ShaderByteCode bytecode, StreamOutElement[] streamOut, int stride)
		{
			// A null array is treated as zero entries.
			int count = (streamOut != null) ? streamOut.Length : 0;
			D3D10_SO_DECLARATION_ENTRY[] entries = new D3D10_SO_DECLARATION_ENTRY[count];
			System.IntPtr[] names = new System.IntPtr[count];
			try
			{
				for (int i = 0; i < count; i++)
				{
					int components = (int)streamOut[i].Component;
					int start = 0;
					// Start is the lowest set bit of the component mask, and length is the run of
					// set bits after it. Mask 6 (bits 1 and 2) gives start 1 and length 2, while
					// mask 5 gives start 0 and length 1, because only the first run counts.
					while (start < 4 && (components & (1 << start)) == 0)
						start++;
					int length = 0;
					while (start + length < 4 && (components & (1 << (start + length))) != 0)
						length++;
					names[i] = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(streamOut[i].SemanticName);
					entries[i].SemanticName = (sbyte*)names[i].ToPointer();
					entries[i].SemanticIndex = (uint)streamOut[i].SemanticIndex;
					entries[i].StartComponent = (byte)start;
					entries[i].ComponentCount = (byte)length;
					entries[i].OutputSlot = (byte)streamOut[i].OutputSlot;
				}
				ID3D10GeometryShader* pShader = null;
				int hr;
				// The array is pinned only during the native call, which reads the entries and
				// their name pointers.
				fixed (D3D10_SO_DECLARATION_ENTRY* pEntries = entries)
				{
					hr = device.D3D10Device->CreateGeometryShaderWithStreamOutput(bytecode.Code, (nuint)bytecode.Size,
						pEntries, (uint)count, (uint)stride, &pShader);
				}
				NativeMethods.CheckResult(hr);
				pUnknown = (IUnknown*)pShader;
				RegisterShadow();
			}
			finally
			{
				for (int i = 0; i < count; i++)
					System.Runtime.InteropServices.Marshal.FreeHGlobal(names[i]);
			}
		}
		#endregion

		#region Internal Properties
		internal unsafe ID3D10GeometryShader* D3D10GeometryShader
		{
			get { return (ID3D10GeometryShader*)pUnknown; }
		}
		#endregion
		internal static unsafe GeometryShader FindGeometryShader(ID3D10GeometryShader* pGeometryShader)
		{
			if (pGeometryShader == null)
				return null;
			GeometryShader obj = (GeometryShader)FindWrapper((IUnknown*)pGeometryShader);
			if (obj == null)
			{
				obj = new GeometryShader(pGeometryShader);
				obj.RegisterShadow();
			}
			return obj;
		}
	}
}
