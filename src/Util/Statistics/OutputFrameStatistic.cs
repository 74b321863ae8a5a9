namespace DirectX.GraphicsInfrastructure
{
 internal class OutputFrameStatistic:FrameStatistic
 {
  Output output;
 }
}
