/*
 * Presentation buffer handling. Discard is 0, so a zero-initialized value means Discard.
 */
namespace DirectX.GraphicsInfrastructure
{
 public enum SwapEffect
 {
  Sequential = 1,
  Discard = 0,
 };
}
