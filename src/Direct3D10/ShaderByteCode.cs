/*
 * Holds compiled shader code as a pointer and a size, either handed in directly or produced by
 * compiling a file or a source string. Every public constructor forwards to CreateInternal with
 * EffectFlags.None. They differ only in which of defines and include are given and whether a
 * thread pump is used. When a pump is given, GetPump wraps this instance in a callback object
 * whose device-object step hands the resulting blob back through UpdateCode.
 */
namespace DirectX.Direct3D10
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.Collections.Generic;
	
	public partial class ShaderByteCode : IDisposable
	{
		/// <summary>
		/// Adopts an existing code pointer and size without a blob; the bytes are not copied here.
		/// </summary>
		internal unsafe ShaderByteCode(void *code, int size)
		{
			this.code = code;
			this.size = size;
			blob = null;
		}
		#region Constructors

		#region ThreadPump

		public ShaderByteCode(
			ThreadPump pump,
			string filename,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			// File-based overloads pass null for whichever of defines and include they lack.
			CreateInternal(filename, null, null, functionName,
				profile, shaderFlags, EffectFlags.None, pump);
		}

		
		public ShaderByteCode(
			ThreadPump pump,
			string filename,
			IDictionary defines,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(filename, defines, null, functionName,
				profile, shaderFlags, EffectFlags.None, pump);
		}

		public ShaderByteCode(
			ThreadPump pump,
			string filename,
			OpenInclude include,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(filename, null, include, functionName,
				profile, shaderFlags, EffectFlags.None, pump);
		}

		public ShaderByteCode(
			ThreadPump pump,
			string filename,
			IDictionary defines,
			OpenInclude include,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(filename, defines, include, functionName,
				profile, shaderFlags, EffectFlags.None, pump);
		}

		/// <summary>
		/// Source-text overloads take the code and a name where the file overloads take a path.
		/// </summary>
		public ShaderByteCode(
			ThreadPump pump,
			string code,
			string name,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(code, name, null, null, functionName,
				profile, shaderFlags, EffectFlags.None, pump);
		}

		public ShaderByteCode(
			ThreadPump pump,
			string code,
			string name,
			IDictionary defines,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(code, name, defines, null, functionName,
				profile, shaderFlags, EffectFlags.None, pump);
		}

		public ShaderByteCode(
			ThreadPump pump,
			string code,
			string name,
			OpenInclude include,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(code, name, null, include, functionName,
				profile, shaderFlags, EffectFlags.None, pump);
		}

		public ShaderByteCode(
			ThreadPump pump,
			string code,
			string name,
			IDictionary defines,
			OpenInclude include,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(code, name, defines, include, functionName,
				profile, shaderFlags, EffectFlags.None, pump);
		}

		#endregion

		#region Synchronous

		public ShaderByteCode(
			string filename,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			// Synchronous forms pass a null pump; GetPump maps a null pump to a null native pump.
			CreateInternal(filename, null, null, functionName,
				profile, shaderFlags, EffectFlags.None, null);
		}

		
		public ShaderByteCode(
			string filename,
			IDictionary defines,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(filename, defines, null, functionName,
				profile, shaderFlags, EffectFlags.None, null);
		}

		public ShaderByteCode(
			string filename,
			OpenInclude include,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(filename, null, include, functionName,
				profile, shaderFlags, EffectFlags.None, null);
		}

		public ShaderByteCode(
			string filename,
			IDictionary defines,
			OpenInclude include,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(filename, defines, include, functionName,
				profile, shaderFlags, EffectFlags.None, null);
		}

		public ShaderByteCode(
			string code,
			string name,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(code, name, null, null, functionName,
				profile, shaderFlags, EffectFlags.None, null);
		}

		public ShaderByteCode(
			string code,
			string name,
			IDictionary defines,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(code, name, defines, null, functionName,
				profile, shaderFlags, EffectFlags.None, null);
		}

		public ShaderByteCode(
			string code,
			string name,
			OpenInclude include,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(code, name, null, include, functionName,
				profile, shaderFlags, EffectFlags.None, null);
		}

		public ShaderByteCode(
			string code,
			string name,
			IDictionary defines,
			OpenInclude include,
			string functionName,
			string profile,
			ShaderFlags shaderFlags)
		{
			CreateInternal(code, name, defines, include, functionName,
				profile, shaderFlags, EffectFlags.None, null);
		}

		#endregion
		#endregion

		#region Properties
		public Version Version
		{
			get
			{
				return new Version(0, 0, 0, 0);
			}
		}
		#endregion

		#region Operations
		#region Disassemble
		/// <summary>
		/// All Disassemble overloads lead to the two-argument form; color coding is off unless
		/// asked for, and comments default to null.
		/// </summary>
		public string Disassemble(string comments)
		{
			return Disassemble(false, comments);
		}

		public string Disassemble([MarshalAs(UnmanagedType.U1)] bool enableColorCode)
		{
			return Disassemble(enableColorCode, null);
		}
		
		public string Disassemble()
		{
			return Disassemble(false, null);
		}
		#endregion

		#endregion

		#region Internal
		#region GetPump
		/// <summary>
		/// A null pump gives null. Otherwise the pump builds a native proxy around a callback that
		/// keeps a reference to this instance.
		/// </summary>
		protected unsafe ID3DX10ThreadPump* GetPump(ThreadPump pump)
		{
			if (pump == null)
				return null;

			return pump.GetProxy(new ShaderByteCodeThreadPump(this));
		}
		#endregion
		
		#region Code
		internal unsafe void* Code
		{
			get
			{
				return code;
			}
		}
		#endregion
		
		#region Size
		internal int Size
		{
			get
			{
				return size;
			}
		}
		#endregion
		#endregion
		
		#region Members
		protected unsafe void *code;
		protected int size;
		/// <summary>
		/// Left null by the raw-pointer constructor.
		/// </summary>
		protected unsafe ID3D10Blob *blob;
		#endregion
		/// <summary>
		/// Calls the disposing overload and skips finalization.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Callback object for a thread pump. Of its four completion steps, only device-object creation
	/// acts, handing the created object to the byte-code instance as a blob; the load, decompress
	/// and process steps ignore their result.
	/// </summary>
	internal class ShaderByteCodeThreadPump : IThreadPumpObject
	{
		protected ShaderByteCode code;

		public ShaderByteCodeThreadPump(ShaderByteCode code)
		{
			this.code = code;
		}
	
		#region Implementation of IThreadPumpObject
		#region EndLoad
		public virtual void EndLoad(int hr)
		{
		}
		#endregion
	
		#region EndDecompress
		public virtual void EndDecompress(int hr)
		{
		}
		#endregion
	
		#region EndProcess
		public virtual void EndProcess(int hr)
		{
		}
		#endregion
	
		#region EndCreateDeviceObject
		public virtual unsafe void EndCreateDeviceObject(int hr, void * pObject)
		{
			// The object pointer is cast to a blob and passed on; this callback keeps no state
			// besides the byte-code reference.
			code.UpdateCode((ID3D10Blob *)pObject);
		}
		#endregion
		#endregion
	}
}
