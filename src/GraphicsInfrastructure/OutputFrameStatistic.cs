/*
 * Supplies frame statistics for one output. The base class hands over a native statistics buffer,
 * and the override fills it through the output's native interface, then passes the result code to
 * CheckResult.
 */
namespace DirectX.GraphicsInfrastructure
{
 internal class OutputFrameStatistic:FrameStatistic
 {
  Output output;

  internal OutputFrameStatistic(Output output)
  {
   this.output = output;
  }

  protected override unsafe void GetStatistic(DXGI_FRAME_STATISTICS* stat)
  {
   int hr = output.DXGIOutput->GetFrameStatistics(stat);
   NativeMethods.CheckResult(hr);
  }
 }
}
