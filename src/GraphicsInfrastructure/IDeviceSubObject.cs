/*
 * An object that belongs to a device and exposes the device that owns it.
 */
namespace DirectX.GraphicsInfrastructure
{
 public interface IDeviceSubObject:IBaseObject
 {
  IDevice Device {get;}
 };
}
