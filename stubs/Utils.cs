// Stand-in for the host: the game's asset reference types (Il2CppAssets.Scripts.Utils), and the
// two namespaces that TechBotPrimeLoader imports without using anything from them.
namespace Il2CppAssets.Scripts.Utils
{
    /// <summary>
    /// Names an asset by the string it was made from.
    /// </summary>
    public abstract class AssetReference
    {
        public readonly string guidRef;

        protected AssetReference(string guidRef)
        {
            this.guidRef = guidRef;
        }
    }

    public class PrefabReference : AssetReference
    {
        public PrefabReference(string guidRef) : base(guidRef)
        {
        }
    }

    public class SpriteReference : AssetReference
    {
        public SpriteReference(string guidRef) : base(guidRef)
        {
        }
    }

    public class AudioClipReference : AssetReference
    {
        public AudioClipReference(string guidRef) : base(guidRef)
        {
        }
    }
}

namespace Il2CppAssets.Scripts.Unity.Display
{
    internal static class NamespaceMarker
    {
    }
}

namespace Il2CppAssets.Scripts.Unity.UI_New.InGame
{
    internal static class NamespaceMarker
    {
    }
}
