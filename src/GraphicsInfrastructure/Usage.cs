/*
 * Bit flags for how a resource is used. None is 0 and every other value is a single bit, so values
 * can be combined.
 */
using System;

namespace DirectX.GraphicsInfrastructure
{
 [Flags] public enum Usage
 {
  ReadOnly = 256,
  Shared = 128,
  BackBuffer = 64,
  RenderTargetOutput = 32,
  ShaderInput = 16,
  None = 0,
 }
}
