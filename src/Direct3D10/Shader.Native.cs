/*
 * Runs the D3DX10 shader preprocessor on a file or on in-memory text and returns the result as a
 * string. Both public entry points marshal their strings to unmanaged memory, hand off to one
 * private helper and free the strings in finally blocks. The helper builds the macro list and
 * include handler, picks the file or memory call by whether a source pointer was given, and turns
 * failures into exceptions carrying the compiler's messages.
 */
namespace DirectX.Direct3D10
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    public unsafe partial class Shader
    {
        /// <summary>
        /// Runs the preprocessor on a shader file: includes expanded, macros substituted.
        /// </summary>
        public static String PreprocessFromFile(String filename, IDictionary defines, OpenInclude include)
        {
            // The file name goes out as UTF-16 because the file branch calls the wide-character
            // API.
            IntPtr name = Marshal.StringToHGlobalUni(filename);
            try
            {
                // A null source pointer and length 0 select the from-file branch of the helper.
                return Preprocess(null, 0, (char*)name.ToPointer(), defines, include);
            }
            finally
            {
                Marshal.FreeHGlobal(name);
            }
        }

        /// <summary>
        /// Runs the preprocessor on shader text; name stands for its file in messages.
        /// </summary>
        public static String Preprocess(String shader, String name, IDictionary defines, OpenInclude include)
        {
            // Text and name are both converted to 8-bit ANSI strings, and the character count of
            // shader is passed as the length.
            IntPtr source = Marshal.StringToHGlobalAnsi(shader);
            IntPtr sourceName = Marshal.StringToHGlobalAnsi(name);
            try
            {
                // The ANSI name travels as char* only to share the helper's signature; the memory
                // branch casts it back to sbyte*.
                return Preprocess((sbyte*)source.ToPointer(), shader.Length, (char*)sourceName.ToPointer(), defines, include);
            }
            finally
            {
                Marshal.FreeHGlobal(source);
                Marshal.FreeHGlobal(sourceName);
            }
        }

        // From memory when source is given (name is then an 8-bit name), else from the file name.
        private static String Preprocess(sbyte* source, int length, char* name, IDictionary defines, OpenInclude include)
        {
            ShaderMacro macros = ShaderByteCode.CreateMacros(defines);
            // A null include callback means no handler, so the native call gets a null include
            // pointer.
            ShaderInclude handler = (include != null) ? new ShaderInclude(include) : null;
            try
            {
                ID3D10Blob* pText = null;
                ID3D10Blob* pErrors = null;
                ID3D10Include* pInclude = (handler != null) ? (ID3D10Include*)handler.GetHandler() : null;
                int hr;
                if (source != null)
                    hr = NativeMethods.D3DX10PreprocessShaderFromMemory(source, (uint)length, (sbyte*)name,
                        NativeMethods.GetNativeMacros(&macros), pInclude, null, &pText, &pErrors, null);
                else
                    hr = NativeMethods.D3DX10PreprocessShaderFromFileW(name, NativeMethods.GetNativeMacros(&macros), pInclude,
                        null, &pText, &pErrors, null);
                // Any nonzero result is a failure; CompileException releases the error blob
                // itself, so it is not released again here.
                if (hr != 0)
                    throw ShaderByteCode.CompileException(hr, pErrors);
                // On success an error blob can still hold warnings; it is released unread.
                if (pErrors != null)
                    ((IUnknown*)pErrors)->Release();
                String text = ShaderByteCode.BlobText(pText);
                ((IUnknown*)pText)->Release();
                return text;
            }
            finally
            {
                // Runs on both paths, freeing every macro string and the handler after the native
                // call no longer needs them.
                ShaderByteCode.FreeMacros(&macros);
                if (handler != null)
                    handler.Dispose();
            }
        }
    }
}
