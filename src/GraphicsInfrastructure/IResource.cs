/*
 * Device-owned resource with eviction priority, a share handle, usage flags and current residency.
 */
namespace DirectX.GraphicsInfrastructure
{
 public interface IResource:IDeviceSubObject
 {
  int EvictionPriority { get; set; }
  ShareHandle SharedHandle {get;}
  Usage Usage {get;}
  Residency Residency {get;}
 };
}
