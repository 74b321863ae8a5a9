namespace DirectX.GraphicsInfrastructure
{
 internal class SwapChainFrameStatistic:FrameStatistic
 {
  SwapChain swapChain;
 }
}
