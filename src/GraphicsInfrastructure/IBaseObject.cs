/*
 * Declares an empty interface; implementers take on no members at all.
 */
namespace DirectX.GraphicsInfrastructure
{
 public interface IBaseObject
 {
 };
}
