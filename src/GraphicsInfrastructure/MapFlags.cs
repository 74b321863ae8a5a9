/*
 * Access modes for mapping memory. Each value is a separate bit, so Read cast-combined with Write
 * gives 3.
 */
namespace DirectX.GraphicsInfrastructure
{
 public enum MapFlags
 {
  Write	= 2,
  Discard =  4,
  Read = 1, 
 };
}
