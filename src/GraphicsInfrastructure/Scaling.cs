/*
 * How an image is fitted to a display mode: unspecified, centered or stretched.
 */
namespace DirectX.GraphicsInfrastructure
{
 public enum Scaling
 {
  Stretched = 2,
  Centered = 1,
  Unspecified = 0,
 };
}
