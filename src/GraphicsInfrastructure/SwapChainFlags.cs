/*
 * Bit flags for swap chains. The two values are separate bits, so combining both gives 3.
 */
using System;

namespace DirectX.GraphicsInfrastructure
{
 [Flags] public enum SwapChainFlags
 {
  AllowModeSwitch = 2,
  NonPreRotated = 1,
 };
}
