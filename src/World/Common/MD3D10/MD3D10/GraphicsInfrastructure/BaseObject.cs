using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	public abstract unsafe class BaseObject : DirectXObject, IBaseObject
	{
		internal BaseObject(IDXGIObject* pObj) : base((IUnknown*)pObj)
		{
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( 
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			base.Dispose(disposing);
		}

		protected IDXGIObject* DXGIObject
		{
			get
			{
				return (IDXGIObject*)pUnknown;
			}
		}
	}
}
