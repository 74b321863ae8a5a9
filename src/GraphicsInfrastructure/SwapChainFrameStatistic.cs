/*
 * Supplies frame statistics for one swap chain. It keeps the swap chain it was built with, fills
 * the native statistics buffer it is handed from that swap chain's native interface, and passes
 * the result code to CheckResult.
 */
namespace DirectX.GraphicsInfrastructure
{
 internal class SwapChainFrameStatistic:FrameStatistic
 {
  SwapChain swapChain;

  internal SwapChainFrameStatistic(SwapChain swapChain)
  {
   this.swapChain = swapChain;
  }

  protected override unsafe void GetStatistic(DXGI_FRAME_STATISTICS* stat)
  {
   int hr = swapChain.DXGISwapChain->GetFrameStatistics(stat);
   NativeMethods.CheckResult(hr);
  }
 }
}
