// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Effects, with the fields
// that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Utils;

namespace Il2CppAssets.Scripts.Models.Effects;

public enum Fullscreen
{
}

public class EffectModel : Model
{
    public PrefabReference assetId;
    public float scale;
    public float lifespan;
    public Fullscreen fullscreen;
    public bool useCenterPosition;
    public bool useTransformPosition;
    public bool useTransfromRotation;
    public bool destroyOnTransformDestroy;
    public bool alwaysUseAge;
    public bool useRoundTime;
}
