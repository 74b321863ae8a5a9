/*
 * Compiles HLSL into byte code, disassembles it and supplies the shared helpers that the
 * preprocessor also uses. A defines dictionary becomes a null-terminated native macro array of
 * ANSI strings, which FreeMacros later walks and frees. Compilation follows the preprocess
 * pattern: marshal strings, call the file or memory API, throw with the error blob's text on
 * failure. On success UpdateCode adds its own reference to the result blob and points code and
 * size into its buffer, and Dispose drops that reference.
 */
namespace DirectX.Direct3D10
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections;

	public partial class ShaderByteCode
	{
		#region Macros
		// The native macro list of a defines dictionary (name to definition), ended by a null entry.
		internal static unsafe ShaderMacro CreateMacros(IDictionary defines)
		{
			ShaderMacro macros = new ShaderMacro();
			// With no dictionary the default struct is returned and no memory is allocated;
			// FreeMacros then sees a null array and does nothing.
			if (defines == null)
				return macros;
			int count = defines.Count;
			// One extra slot is allocated for the terminating entry; for example two defines need
			// three entries.
			macros.pMacros = (_D3D10_SHADER_MACRO*)Marshal.AllocHGlobal((count + 1) * sizeof(_D3D10_SHADER_MACRO)).ToPointer();
			int i = 0;
			foreach (DictionaryEntry entry in defines)
			{
				macros.pMacros[i].Name = (sbyte*)Marshal.StringToHGlobalAnsi(entry.Key.ToString()).ToPointer();
				// A null value becomes an empty definition, so {"A": 1, "B": null} yields A = "1",
				// B = "" and then the null terminator.
				macros.pMacros[i].Definition = (sbyte*)Marshal.StringToHGlobalAnsi(
					(entry.Value != null) ? entry.Value.ToString() : String.Empty).ToPointer();
				i++;
			}
			// The native API and FreeMacros both stop at the first entry whose Name is null.
			macros.pMacros[count].Name = null;
			macros.pMacros[count].Definition = null;
			return macros;
		}

		internal static unsafe void FreeMacros(ShaderMacro* macros)
		{
			_D3D10_SHADER_MACRO* pMacros = NativeMethods.GetNativeMacros(macros);
			if (pMacros == null)
				return;
			// Walks up to the terminator, freeing each name and definition string before the array
			// itself.
			for (_D3D10_SHADER_MACRO* p = pMacros; p->Name != null; p++)
			{
				Marshal.FreeHGlobal(new IntPtr(p->Name));
				Marshal.FreeHGlobal(new IntPtr(p->Definition));
			}
			Marshal.FreeHGlobal(new IntPtr(pMacros));
			// Clearing the pointer makes a second FreeMacros call return early.
			macros->pMacros = null;
		}

		// The text of a blob of 8-bit characters.
		internal static unsafe string BlobText(ID3D10Blob* pBlob)
		{
			// Reads the full buffer size as 8-bit text and strips trailing NULs, so a buffer
			// holding "abc\0" gives "abc".
			return Marshal.PtrToStringAnsi(new IntPtr(pBlob->GetBufferPointer()), (int)pBlob->GetBufferSize()).TrimEnd('\0');
		}

		// The exception for a failed compile or preprocess: the compiler's messages when it gave some.
		internal static unsafe Exception CompileException(int hr, ID3D10Blob* pErrors)
		{
			// Without an error blob only the result code is available, so a generic exception is
			// built from it.
			if (pErrors == null)
				return NativeMethods.GenerateException(hr);
			string message = BlobText(pErrors);
			((IUnknown*)pErrors)->Release();
			return new CompilerException(hr, message);
		}
		#endregion

		#region CreateInternal
		// Compiles the shader in a file.
		protected unsafe void CreateInternal(string filename, IDictionary defines, OpenInclude include,
			string functionName, string profile, ShaderFlags shaderFlags, EffectFlags effectFlags, ThreadPump pump)
		{
			// UTF-16 because the from-file compile uses the wide-character API.
			IntPtr name = Marshal.StringToHGlobalUni(filename);
			try
			{
				// A null source with length 0 makes Compile take the file branch.
				Compile(null, 0, (char*)name.ToPointer(), defines, include, functionName, profile, shaderFlags, effectFlags, pump);
			}
			finally
			{
				Marshal.FreeHGlobal(name);
			}
		}

		// Compiles the shader in a string; name stands for its file in messages.
		protected unsafe void CreateInternal(string code, string name, IDictionary defines, OpenInclude include,
			string functionName, string profile, ShaderFlags shaderFlags, EffectFlags effectFlags, ThreadPump pump)
		{
			IntPtr source = Marshal.StringToHGlobalAnsi(code);
			IntPtr sourceName = Marshal.StringToHGlobalAnsi(name);
			try
			{
				// The ANSI name is passed as char* and cast back to sbyte* in the memory branch of
				// Compile.
				Compile((sbyte*)source.ToPointer(), code.Length, (char*)sourceName.ToPointer(), defines, include,
					functionName, profile, shaderFlags, effectFlags, pump);
			}
			finally
			{
				Marshal.FreeHGlobal(source);
				Marshal.FreeHGlobal(sourceName);
			}
		}

		// From memory when source is given (name is then an 8-bit name), else from the file name.
		private unsafe void Compile(sbyte* source, int length, char* name, IDictionary defines, OpenInclude include,
			string functionName, string profile, ShaderFlags shaderFlags, EffectFlags effectFlags, ThreadPump pump)
		{
			ShaderMacro macros = CreateMacros(defines);
			ShaderInclude handler = (include != null) ? new ShaderInclude(include) : null;
			// Entry point and profile are marshaled as ANSI strings and freed in the finally block
			// after the call.
			IntPtr function = Marshal.StringToHGlobalAnsi(functionName);
			IntPtr target = Marshal.StringToHGlobalAnsi(profile);
			try
			{
				ID3D10Blob* pShader = null;
				ID3D10Blob* pErrors = null;
				ID3D10Include* pInclude = (handler != null) ? (ID3D10Include*)handler.GetHandler() : null;
				int hr;
				if (source != null)
					hr = NativeMethods.D3DX10CompileFromMemory(source, (uint)length, (sbyte*)name, NativeMethods.GetNativeMacros(&macros),
						pInclude, (sbyte*)function.ToPointer(), (sbyte*)target.ToPointer(), (uint)shaderFlags, (uint)effectFlags,
						GetPump(pump), &pShader, &pErrors, null);
				else
					hr = NativeMethods.D3DX10CompileFromFileW(name, NativeMethods.GetNativeMacros(&macros), pInclude,
						(sbyte*)function.ToPointer(), (sbyte*)target.ToPointer(), (uint)shaderFlags, (uint)effectFlags,
						GetPump(pump), &pShader, &pErrors, null);
				// On failure CompileException takes over the error blob and releases it.
				if (hr != 0)
					throw CompileException(hr, pErrors);
				if (pErrors != null)
					((IUnknown*)pErrors)->Release();
				// UpdateCode adds its own reference, so releasing the compiler's reference right
				// after leaves this object with the only one.
				UpdateCode(pShader);
				((IUnknown*)pShader)->Release();
			}
			finally
			{
				// Frees macros, the include handler and the two marshaled strings whether the
				// compile succeeded or threw.
				FreeMacros(&macros);
				if (handler != null)
					handler.Dispose();
				Marshal.FreeHGlobal(function);
				Marshal.FreeHGlobal(target);
			}
		}
		#endregion

		#region Operations
		/// <summary>
		/// Gets the text listing of the byte code.
		/// </summary>
		public unsafe string Disassemble([MarshalAs(UnmanagedType.U1)] bool enableColorCode, string comments)
		{
			// A null comment string is passed as a null pointer and is then not freed.
			IntPtr pComments = (comments != null) ? Marshal.StringToHGlobalAnsi(comments) : IntPtr.Zero;
			try
			{
				ID3D10Blob* pText = null;
				// Disassembles the bytes that code and size point at, which are the buffer of the
				// blob held by UpdateCode.
				int hr = NativeMethods.D3D10DisassembleShader(code, (uint)size, enableColorCode ? 1 : 0, (sbyte*)pComments.ToPointer(), &pText);
				NativeMethods.CheckResult(hr);
				string text = BlobText(pText);
				((IUnknown*)pText)->Release();
				return text;
			}
			finally
			{
				if (pComments != IntPtr.Zero)
					Marshal.FreeHGlobal(pComments);
			}
		}

		// Holds a reference on the compiled blob and takes its code.
		internal unsafe void UpdateCode(ID3D10Blob* pBlob)
		{
			// The new blob is AddRef'd before the old one is released, so passing the blob already
			// held does not drop its count to zero in between.
			if (pBlob != null)
				((IUnknown*)pBlob)->AddRef();
			if (blob != null)
				((IUnknown*)blob)->Release();
			blob = pBlob;
			// code and size point into the blob's own buffer and stay valid only while blob is
			// held; a null blob sets them to null and 0.
			code = (pBlob != null) ? pBlob->GetBufferPointer() : null;
			size = (pBlob != null) ? (int)pBlob->GetBufferSize() : 0;
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Releases the held blob whether or not disposing is true.
			UpdateCode(null);
		}
		#endregion
	}
}
