/*
 * Indexing by format returns a new mode list for the stored output, so every access queries the
 * output again.
 */
namespace DirectX.GraphicsInfrastructure
{
	public class OutputModeFormatCollection
	{
		private Output						output;
			
		public OutputModeCollection			this[Format format]
		{
			get { return new OutputModeCollection(output, format); }
		}
			
		/// <summary> Constructor</summary>
		/// <param name="output">Pointer to Output</param>
		internal OutputModeFormatCollection(Output output)
		{
			this.output=output;
		}
	}
}
