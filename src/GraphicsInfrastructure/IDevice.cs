/*
 * Contract for a device: its adapter, its GPU thread priority, and residency queries for one
 * resource or an array of them.
 */
namespace DirectX.GraphicsInfrastructure
{
 public interface IDevice
 {
  Adapter   Adapter {get;}
  int   GPUThreadPriority	{ get; set; }

  Residency[] QueryResourceResidency(DirectXObject[] resources); 
  Residency QueryResourceResidency(DirectXObject resource); 
 };
}
