/*
 * Display rotation choices, from Unspecified (0) through Rotate270 (4).
 */
namespace DirectX.GraphicsInfrastructure
{
 public enum ModeRotation
 {
  Rotate270 = 4,
  Rotate180 = 3,
  Rotate90 = 2,
  Identity = 1,
  Unspecified = 0,
 };
}
