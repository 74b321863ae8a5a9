/*
 * Compiles HLSL from strings and files into ShaderByteCode, preprocesses it, disassembles it, and
 * builds a stream-output geometry shader. Source includes common.h, which defines SCALE as FACTOR,
 * and FACTOR comes from the defines table. Only a full chain of include and macro expansion
 * therefore turns "p * SCALE" into "p * 2.5". OpenCommon serves the include from memory, while the
 * file test puts common.h on disk beside the shader. Compiler failures surface as
 * CompilerException carrying the compiler's message.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using DirectX.Direct3D10;
using DirectX.GraphicsInfrastructure;
using Xunit;
using Device = DirectX.Direct3D10.Device;

namespace DirectX.Tests
{
	// Shaders compiled, preprocessed and disassembled through the stand-in compiler.
	public class ShaderTests
	{
		const string Source =
			"#include \"common.h\"\n" +
			"float4 VS(float4 p : POSITION) : SV_POSITION { return p * SCALE; }\n";

		/// <summary>
		/// Include handler: a quoted include arrives as Local, and any name other than common.h
		/// gets null.
		/// </summary>
		static Stream OpenCommon(IncludeType type, string name)
		{
			Assert.Equal(IncludeType.Local, type);
			return name == "common.h" ? new MemoryStream(Encoding.ASCII.GetBytes("#define SCALE FACTOR\n")) : null;
		}

		/// <summary>
		/// A Hashtable mapping each macro name to its replacement text.
		/// </summary>
		static IDictionary Defines()
		{
			Hashtable defines = new Hashtable();
			defines["FACTOR"] = "2.5";
			return defines;
		}

		[Fact]
		public void CompilesFromStringWithDefinesAndIncludes()
		{
			using (ShaderByteCode code = new ShaderByteCode(Source, "shader.fx", Defines(), OpenCommon, "VS", "vs_4_0", ShaderFlags.None))
			{
				string listing = code.Disassemble();
				Assert.Contains("vs_4_0", listing);
				Assert.Contains("VS", listing);
				Assert.Contains("p * 2.5", listing);
				// Disassemble with an argument adds that text as a // comment to the listing.
				Assert.Contains("// note", code.Disassemble("note"));
			}
		}

		[Fact]
		public void CompilesFromFile()
		{
			// A unique directory lets common.h sit beside shader.fx; the finally block removes
			// both whatever the asserts do.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				string file = Path.Combine(dir, "shader.fx");
				File.WriteAllText(file, Source);
				File.WriteAllText(Path.Combine(dir, "common.h"), "#define SCALE 3\n");
				// No include handler is passed, so common.h is found beside the shader, where
				// SCALE is 3.
				using (ShaderByteCode code = new ShaderByteCode(file, "VS", "vs_4_0", ShaderFlags.None))
					Assert.Contains("p * 3", code.Disassemble());
				// A missing source file raises ErrorFileNotFoundException, not CompilerException.
				Assert.Throws<ErrorFileNotFoundException>(() => new ShaderByteCode(Path.Combine(dir, "none.fx"), "VS", "vs_4_0", ShaderFlags.None));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void CompileErrorsCarryTheCompilersMessage()
		{
			CompilerException missing = Assert.Throws<CompilerException>(() =>
				new ShaderByteCode("float4 PS() : SV_TARGET { return 0; }", "a.fx", "Main", "ps_4_0", ShaderFlags.None));
			// The source has no Main, and the message quotes the missing entry point; the
			// exception also keeps the compiler's HRESULT.
			Assert.Contains("'Main'", missing.Message);
			Assert.Equal(unchecked((int)0x80004005), missing.HResult);
			CompilerException profile = Assert.Throws<CompilerException>(() =>
				new ShaderByteCode("float4 PS() : SV_TARGET { return 0; }", "a.fx", "PS", "ps_9_9", ShaderFlags.None));
			Assert.Contains("ps_9_9", profile.Message);
			// An unknown directive is a preprocessor error.
			Assert.Throws<CompilerException>(() => Shader.Preprocess("#foo\n", "b.fx"));
		}

		[Fact]
		public void PreprocessExpandsIncludesAndDefines()
		{
			string text = Shader.Preprocess(Source, "shader.fx", Defines(), OpenCommon);
			Assert.Contains("p * 2.5", text);
			Assert.DoesNotContain("#include", text);
			// X is undefined, so the #else branch survives; with no defines, SCALE stays as
			// written.
			Assert.Contains("p * SCALE", Shader.Preprocess("#ifdef X\nq\n#else\np * SCALE\n#endif\n", "c.fx"));

			// GetTempFileName creates the file, and the finally block deletes it.
			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, Source);
				Assert.Contains("p * 2.5", Shader.PreprocessFromFile(file, Defines(), OpenCommon));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void GeometryShaderWithStreamOutput()
		{
			using (Factory factory = new Factory())
			using (Device device = new Device(factory.Adapters[0]))
			using (ShaderByteCode gs = new ShaderByteCode("[maxvertexcount(3)] void GS(triangle float4 p[3] : SV_POSITION) { }", "g.fx", "GS", "gs_4_0", ShaderFlags.None))
			using (ShaderByteCode vs = new ShaderByteCode("float4 VS() : SV_POSITION { return 0; }", "v.fx", "VS", "vs_4_0", ShaderFlags.None))
			{
				StreamOutElement position = new StreamOutElement();
				position.SemanticName = "SV_POSITION";
				position.Component = StreamOutComponent.XYZW;
				// Geometry shader bytecode plus one XYZW position element declares a stream
				// output.
				using (GeometryShader shader = new GeometryShader(device, gs, new[] { position }))
					Assert.NotNull(shader);
				// Vertex shader bytecode with a stride of 16 is refused with ArgumentException.
				Assert.Throws<ArgumentException>(() => new GeometryShader(device, vs, new[] { position }, 16));
			}
		}
	}
}
