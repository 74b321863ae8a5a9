namespace DirectX.GraphicsInfrastructure
{
	/// <summary>
	/// IDXGIDevice represents a display device (which is typically implemented as a video card). 
	/// It expresses the resources that you need for creating swap chains. 
	/// IDXGIDevice inherits from IDXGIObject.
	/// </summary>
	/// <remarks>
	/// IDXGIDevice represents a display device (which is typically implemented as a video card). It expresses the resources that you need for creating swap chains. Retrieve an IDXGIDevice interface for a device (e.g. ID3D10Device) by calling the QueryInterface method. The device that you use to create the swap chain must expose the IDXGIDevice interface, but does not need to expose other Direct3D device interfaces. DXGI takes the only device that you pass it and keeps it around as both a Direct3D device and a DXGI device. The idea here is that some apps only use a device for Direct2D, for example, and do not need to use the Direct3D device without referring to it via the DXGI interface. This is why D3DX needs to hold onto the original device (the one it created) instead of querying it out of DXGI (that would not work [expose an interface that does not exist] in this Direct2D hypothetical case). IDXGIDevice inherits from IDXGIObject.
    /// </remarks>
	internal class Device
	{
		public Device()
		{
		}
	}
}
