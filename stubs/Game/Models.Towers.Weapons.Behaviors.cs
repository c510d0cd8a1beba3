// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors,
// with the fields that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Models.Audio;
using Il2CppAssets.Scripts.Models.Effects;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions;
using Il2CppAssets.Scripts.Models.Towers.Projectiles;
using Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors;
using Il2CppAssets.Scripts.Utils;

namespace Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors;

public class AlternateAnimationModel : WeaponBehaviorModel
{
    public int states;
    public int originState;
}

public class BloonDistanceRateBonusModel : WeaponBehaviorModel
{
    public float rateBonusPerRange;
    public int rangeMax;
}

public class BurstWeaponBehaviorModel : WeaponBehaviorModel
{
    public float interval;
    public int intervalFrames;
    public int count;
    public bool alwaysEmptyClip;
}

public class CreateSoundOnProjectileCreatedModel : WeaponBehaviorModel
{
    public SoundModel sound1;
    public SoundModel sound2;
    public SoundModel sound3;
    public SoundModel sound4;
    public SoundModel sound5;
    public SoundModel altSound1;
    public SoundModel altSound2;
    public SoundModel altSound3;
    public SoundModel altSound4;
    public SoundModel altSound5;
    public string type;
    public string altType;
    public string projectileId;
}

public class CritRollModel : WeaponBehaviorModel
{
    public float damageAdditive;
    public float damageMultiplier;
    public float chance;
    public PrefabReference display;
    public SoundModel critSound;
}

public class DamageUpPerAbilityActivateModel : WeaponBehaviorModel
{
    public string abilityName;
    public float percentPerAbility;
    public int activationMax;
}

public class EjectEffectModel : WeaponBehaviorModel
{
    public EffectModel effectModel;
    public float lifespan;
    public Fullscreen fullscreen;
    public bool rotateToWeapon;
    public bool useEjectPoint;
    public bool useEmittedFrom;
    public bool useMainAttackRotation;
}

public class StandoffModel : WeaponBehaviorModel
{
    public float maxRateIncrease;
    public float rateDecreasePerBloon;
}

public class TheBlazingSunModel : WeaponBehaviorModel
{
    public int maxStacks;
    public int stacksToBurn;
    public AddBehaviorToBloonModel burnBehaviorModel;
    public float attackSpeedPerStack;
    public int debuffExpiresAfterFrames;
    public ProjectileModel burnBehaviorArea;
    public EmissionModel emission;
    public EffectModel ejectEffectModel;
    public EffectModel ejectEffectOverheatModel;
}

public class ThrowMarkerOffsetModel : WeaponBehaviorModel
{
    public float ejectX;
    public float ejectY;
    public float ejectZ;
    public float rotation;
}

public class VagrantWeaponBehaviorModel : WeaponBehaviorModel
{
    public float noTowersRateBonus;
    public float towerRangeBonusReduction;
    public float bloonInRangeAttackSpeedBuff;
    public float maxBloonAttackSpeedBuff;
    public PrefabReference buffDisplay;
    public string buffLocsName;
    public string buffLocsFullName;
}

public class WeaponRateMinModel : WeaponBehaviorModel
{
    public float min;
}

public class CritRollWithDistanceModel : CritRollModel
{
    public float bonusPerDistance;
}
