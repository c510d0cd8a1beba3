// Stand-in for the host: the game's types in
// Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors, with the fields that the
// loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Models.Audio;
using Il2CppAssets.Scripts.Models.Effects;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack;
using Il2CppAssets.Scripts.Utils;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors;

public class ActivateAttackModel : AbilityBehaviorModel
{
    public Il2CppReferenceArray<AttackModel> attacks;
    public bool processOnActivate;
    public bool cancelIfNoTargets;
    public bool turnOffExisting;
    public bool endOnRoundEnd;
    public bool endOnDefeatScreen;
    public bool isOneShot;
    public bool isSaved;
    public float lifespan;
}

public class ActivateTechBotModel : AbilityBehaviorModel
{
}

public class AmbushTechModel : AbilityBehaviorModel
{
    public PrefabReference displayPath;
    public float radius;
}

public class CreateEffectOnAbilityModel : AbilityBehaviorModel
{
    public EffectModel effectModel;
    public bool randomRotation;
    public bool centerEffect;
    public bool destroyOnEnd;
    public bool useAttackTransform;
    public bool canSave;
}

public class CreateSoundOnAbilityModel : AbilityBehaviorModel
{
    public SoundModel sound;
    public SoundModel heroSound;
    public SoundModel heroSound2;
}

public class MarkedToPopModel : AbilityBehaviorModel
{
    public AttackModel markingAttackModel;
    public AttackModel executionAttackModel;
    public int markingTimeFrames;
    public int executionTimeMaxFrames;
}

public class TakeAimModel : AbilityBehaviorModel
{
    public int lifespanFrames;
    public float rangeModifier;
    public float spreadModifier;
    public PrefabReference selectionObjectPath;
    public PrefabReference buffDisplayPath;
    public EffectModel initialEffect;
    public string buffLocsName;
    public string buffIconName;
    public string immunitiesGranted;
    public int mutatorPriority;
}

public class TechBotLinkModel : AbilityBehaviorModel
{
    public PrefabReference selectionObjectPath;
    public PrefabReference isSelectableGameObject;
    public AudioClipReference activateSound;
    public AudioClipReference confirmSound;
    public EffectModel activatedTowerAbilityEffectModel;
    public PrefabReference lineDisplayPath;
    public float lineDotOffset;
    public float lineDotSpacing;
    public int activateAnimationState;
    public int linkAnimationState;
    public int idleAnimationState;
    public EffectModel travelEffectModel;
    public float travelEffectSpeed;
    public bool ambushTechActive;
    public int linkedTowerMax;
    public bool zoneActive;
    public bool activateInRadius;
}

public class TechBotUnlinkModel : AbilityBehaviorModel
{
}

public class TechLinkAbilityProjectileDamageModel : AbilityBehaviorModel
{
    public bool isUnique;
    public float abilityDamageModifier;
    public int mutatorPriority;
    public PrefabReference displayPath;
}

public class TechLinkActivateRadiusModel : AbilityBehaviorModel
{
    public float cooldownReductionTimer;
    public float cooldownReductionChance;
    public float cooldownReductionAmount;
    public float towersSkipCooldownPercent;
}

public class TechLinkActivateTowerDamageModel : AbilityBehaviorModel
{
    public bool isUnique;
    public float abilityDamageModifier;
    public int mutatorPriority;
    public PrefabReference displayPath;
}

public class TechLinkCooldownScaleModel : AbilityBehaviorModel
{
    public bool isUnique;
    public float abilityCooldownSpeedScale;
    public int mutatorPriority;
    public PrefabReference displayPath;
}

public class TechLinkTriggerUnlinkedAbilityModel : AbilityBehaviorModel
{
    public bool isUnique;
    public PrefabReference displayPath;
}

public class ZeroRotationOnAbilityModel : AbilityBehaviorModel
{
}
