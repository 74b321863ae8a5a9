/*
 * Device-owned surface exposing its width, height, element format and multisample setting, all
 * read-only.
 */
namespace DirectX.GraphicsInfrastructure
{
 public interface ISurface:IDeviceSubObject
 {
  int Width {get;}
  int Height {get;}
  Format Format {get;}
  MultiSample Samples{get;}
 };
}
