/*
 * Holds one process-wide BooleanSwitch named "Debug" in a static field.
 */
using System.Diagnostics;

internal class Debuger
{
    public static BooleanSwitch DebugSwitch = new BooleanSwitch("Debug", "Debug");
}
