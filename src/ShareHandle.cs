using System;

namespace DirectX
{
	/// <summary> Resource shared handle </summary>
 	public struct ShareHandle
	{
		/// <summary> Handle of surface</summary>
		private IntPtr			handle;
		
		/// <param name="handle">Handle</param>
		public ShareHandle(IntPtr handle)
		{
			this.handle=handle;
		}

		/// <summary>
		/// The property has no setter, so the handle stays as given to the constructor.
		/// </summary>
		public IntPtr				Handle
		{
			get { return handle; }
		}
	}
}
