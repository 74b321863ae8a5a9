/*
 * Residency states of a resource's memory, from None (0) to EvictedToDisk (3).
 */
namespace DirectX.GraphicsInfrastructure
{
 public enum Residency
 {
  EvictedToDisk = 3,
  ResidentInSharedMemory = 2,
  FullyResident = 1,
  None = 0, 
 };
}
