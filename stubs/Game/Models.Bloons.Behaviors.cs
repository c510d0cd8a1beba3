// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Bloons.Behaviors, with the
// fields that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2Cpp;
using Il2CppAssets.Scripts.Models.Audio;
using Il2CppAssets.Scripts.Models.Effects;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions;
using Il2CppAssets.Scripts.Models.Towers.Projectiles;
using Il2CppAssets.Scripts.Utils;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Bloons.Behaviors;

public class BloonBehaviorModelWithTowerTracking : BloonBehaviorModel
{
}

public class DamageOverTimeModel : BloonBehaviorModelWithTowerTracking
{
    public float damage;
    public int payloadCount;
    public BloonProperties immuneBloonProperties;
    public BloonProperties immuneBloonPropertiesOriginal;
    public float interval;
    public PrefabReference displayPath;
    public float displayLifetime;
    public bool triggerImmediate;
    public bool rotateEffectWithBloon;
    public float initialDelay;
    public bool damageOnDestroy;
    public bool overrideDistributionBlocker;
    public bool distributeToChildren;
    public Il2CppReferenceArray<DamageModifierModel> damageModifierModels;
    public bool isFireBased;
}

public class DesperadoMarkModel : BloonBehaviorModelWithTowerTracking
{
    public float desperadoDamageMultiplier;
}

public class EmitOnDestroyModel : BloonBehaviorModelWithTowerTracking
{
    public ProjectileModel projectile;
    public EmissionModel emission;
    public EffectModel effectModel;
    public SoundModel sound1;
    public SoundModel sound2;
}

public class GiveCashOnPopModel : BloonBehaviorModelWithTowerTracking
{
    public float flatCashAmount;
    public float cashMultiplier;
    public PrefabReference assetId;
    public float lifespan;
    public bool allowDoubleCash;
}
