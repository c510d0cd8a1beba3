// Stand-in for the host: the game's types in
// Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities, with the fields that the loaders in src/
// write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Utils;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities;

public class AbilityBehaviorModel : EntityBehaviorModel
{
}

public class AbilityModel : TowerBehaviorModel
{
    public string modelName;
    public string displayName;
    public string description;
    public SpriteReference icon;
    public Il2CppReferenceArray<Model> behaviors;
    public bool activateOnPreLeak;
    public bool activateOnLeak;
    public string addedViaUpgrade;
    public int livesCost;
    public int maxActivationsPerRound;
    public int maxActivationsPerGame;
    public int animation;
    public bool enabled;
    public bool canActivateBetweenRounds;
    public bool resetCooldownOnTierUpgrade;
    public bool activateOnLivesLost;
    public bool sharedCooldown;
    public bool dontShowStacked;
    public bool animateOnMainAttackDisplay;
    public int additionalCharges;
    public bool hideAbilityIfInCooldown;
    public bool startOffCooldown;
    public bool alwaysSetAnimationState;
    public int rechargeMonkeyMoneyCost;
    public bool activateOnRoundEnd;
    public bool restrictAbilityAfterMaxRoundTimer;
    public bool isHidden;
    public float cooldownSpeedScale;
    public float animationOffset;
    public float cooldown;
}
