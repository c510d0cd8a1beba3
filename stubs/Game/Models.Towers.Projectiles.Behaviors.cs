// Stand-in for the host: the game's types in
// Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors, with the fields that the loaders in
// src/ write. Plain data; none of the game's logic is rebuilt.
using Il2Cpp;
using Il2CppAssets.Scripts.Models.Bloons;
using Il2CppAssets.Scripts.Models.Effects;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions;
using Il2CppAssets.Scripts.Models.Towers.Filters;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors;

public class EndOfRoundClearBypassModel : Model
{
}

public class AgeModel : ProjectileBehaviorModel
{
    public int rounds;
    public bool useRoundTime;
    public float lifespan;
    public EndOfRoundClearBypassModel endOfRoundClearBypassModel;
}

public class CreateProjectileOnContactModel : ProjectileBehaviorModel
{
    public ProjectileModel projectile;
    public EmissionModel emission;
    public bool passOnCollidedWith;
    public bool dontCreateAtBloon;
    public bool passOnDirectionToContact;
    public bool useChance;
    public float chance;
}

public class DamageModel : ProjectileBehaviorModel
{
    public float damage;
    public float maxDamage;
    public bool distributeToChildren;
    public bool overrideDistributeBlocker;
    public bool createPopEffect;
    public BloonProperties immuneBloonProperties;
    public BloonProperties immuneBloonPropertiesOriginal;
    public bool ignoreImmunityDestroy;
    public bool ignoreDamageMultipliers;
}

public class EmitOnDamageModel : ProjectileBehaviorModel
{
    public ProjectileModel projectile;
    public EmissionModel emission;
    public float cooldown;
}

public class InstantModel : ProjectileBehaviorModel
{
    public bool destroyIfInvalid;
    public bool ignoreTargetZ;
    public bool dontFollowTarget;
}

public class KnockbackModel : ProjectileBehaviorModel
{
    public float moabMultiplier;
    public float heavyMultiplier;
    public float lightMultiplier;
    public string mutationId;
    public float lifespan;
}

public class MarkedToPopProjectileBehaviorModel : ProjectileBehaviorModel
{
}

public class ProjectileFilterModel : ProjectileBehaviorModel
{
    public Il2CppReferenceArray<FilterModel> filters;
}

public class TravelStraitModel : ProjectileBehaviorModel
{
    public float speed;
    public float lifespan;
}

public class AddBehaviorToBloonModel : ProjectileBehaviorWithOverlayModel
{
    public string mutationId;
    public int layers;
    public float lifespan;
    public FilterModel filter;
    public Il2CppReferenceArray<FilterModel> filters;
    public Il2CppReferenceArray<BloonBehaviorModel> behaviors;
    public bool isUnique;
    public bool lastAppliesFirst;
    public bool collideThisFrame;
    public bool cascadeMutators;
    public int glueLevel;
    public bool applyOnlyIfDamaged;
    public int stackCount;
    public bool dontCopy;
    public DamageModel parentDamageModel;
    public float chance;
    public bool dontRemoveOnBloonDegrade;
}

public class DamageModifierForTagModel : DamageModifierModel
{
    public string tag;
    public Il2CppStringArray tags;
    public float damageMultiplier;
    public float damageAddative;
    public bool mustIncludeAllTags;
    public bool applyOverMaxDamage;
    public bool ignoreTag;
}

public class DamageUpPerAbilityActivateModifierModel : DamageModifierModel
{
}

public class SlowModel : ProjectileBehaviorWithOverlayModel
{
    public EffectModel effectModel;
    public int layers;
    public int overlayLayer;
    public int glueLevel;
    public bool isUnique;
    public bool dontRefreshDuration;
    public bool cascadeMutators;
    public bool removeMutatorIfNotMatching;
    public bool matchLayersWithDamage;
    public string mutationId;
    public bool countGlueAchievement;
    public float lifespan;
    public float multiplier;
    public float chance;
    public bool dontRemoveOnBloonDegrade;
    public bool checkFilterBeforeApplying;
}
