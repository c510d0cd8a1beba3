// Stand-in for the host: the game maker's common library (Il2CppNinjaKiwi.Common).
namespace Il2CppNinjaKiwi.Common;

/// <summary>
/// A dictionary the game can serialize; here it behaves like Dictionary.
/// </summary>
public class SerializableDictionary<K, V> : Il2CppSystem.Collections.Generic.Dictionary<K, V>
{
    public SerializableDictionary(int capacity) : base(capacity)
    {
    }
}
