// Stand-in for the host: the game engine's Debug class (UnityEngine).
namespace UnityEngine;

public static class Debug
{
    /// <summary>
    /// As in the engine, a false condition logs an assertion failure to the error output and
    /// does not throw.
    /// </summary>
    public static void Assert(bool condition)
    {
        if (!condition)
        {
            System.Console.Error.WriteLine("Assertion failed");
        }
    }
}
