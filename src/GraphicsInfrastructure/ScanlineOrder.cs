/*
 * Scanline order for a display mode: progressive, or interlaced with the upper or lower field
 * first.
 */
namespace DirectX.GraphicsInfrastructure
{
 public enum ScanlineOrder
 {
  LowerFieldFirst = 3,
  UpperFieldFirst = 2,
  Progressive = 1,
  Unspecified = 0,
 };
}
