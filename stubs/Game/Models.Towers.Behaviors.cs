// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Towers.Behaviors, with the
// fields that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Models.Audio;
using Il2CppAssets.Scripts.Models.Effects;
using Il2CppAssets.Scripts.Models.Towers.TowerFilters;
using Il2CppAssets.Scripts.Utils;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Behaviors;

public class AddFreeTowerAfterRoundsModel : TowerBehaviorModel
{
    public string towerId;
    public int rounds;
}

public class BuffIndicatorModel : TowerBehaviorModel
{
    public string buffName;
    public string iconName;
    public bool stackable;
    public int maxStackSize;
    public bool globalRange;
    public bool onlyShowBuffIfMutated;
    public bool dontShowX;
}

public class CreateEffectOnPlaceModel : TowerBehaviorModel
{
    public EffectModel effectModel;
    public bool createOnAirUnit;
}

public class CreateEffectOnSellModel : TowerBehaviorModel
{
    public EffectModel effectModel;
}

public class CreateEffectOnUpgradeModel : TowerBehaviorModel
{
    public EffectModel effectModel;
    public bool createOnAirUnit;
}

public class CreateSoundOnMonkeyMoneyActivatedModel : TowerBehaviorModel
{
    public SoundModel sound;
}

public class CreateSoundOnSellModel : TowerBehaviorModel
{
    public SoundModel sound;
}

public class CreateSoundOnTowerPlaceModel : TowerBehaviorModel
{
    public SoundModel sound1;
    public SoundModel sound2;
    public SoundModel waterSound1;
    public SoundModel waterSound2;
    public SoundModel heroSound1;
    public SoundModel heroSound2;
    public SoundModel reactSound1;
    public SoundModel reactSoundAlt1;
    public SoundModel reactSound2;
    public SoundModel reactSoundAlt2;
    public SoundModel reactSound3;
    public SoundModel reactSoundAlt3;
    public string towerType1;
    public string towerSkin1;
    public string towerType2;
    public string towerSkin2;
    public string towerType3;
    public string towerSkin3;
    public float reactDelay;
}

public class CreateSoundOnUpgradeModel : TowerBehaviorModel
{
    public SoundModel sound;
    public SoundModel sound1;
    public SoundModel sound2;
    public SoundModel sound3;
    public SoundModel sound4;
    public SoundModel sound5;
    public SoundModel sound6;
    public SoundModel sound7;
    public SoundModel sound8;
}

public class FootprintModel : TowerBehaviorModel
{
    public bool doesntBlockTowerPlacement;
    public bool ignoresPlacementCheck;
    public bool ignoresTowerOverlap;
}

public class IgnoreAllMutatorsTowerModel : TowerBehaviorModel
{
}

public class PlayAnimationIndexModel : TowerBehaviorModel
{
    public int placeAnimation;
    public int upgradeAnimation;
}

public class PowerProTowerModel : TowerBehaviorModel
{
    public string powerId;
}

public class SavedSubTowerModel : TowerBehaviorModel
{
}

public class SupportModel : TowerBehaviorModel
{
    public Il2CppReferenceArray<TowerFilterModel> filters;
    public bool isGlobal;
    public bool isCustomRadius;
    public float customRadius;
    public bool appliesToOwningTower;
    public bool showBuffIcon;
    public string buffLocsName;
    public string buffIconName;
    public int maxStackSize;
    public bool onlyShowBuffIfMutated;
    public bool onlyAffectParagon;
}

public class TechAmbushBotSpawnerModel : TowerBehaviorModel
{
    public TowerModel tower;
    public bool withinTowerRange;
    public PrefabReference targetDisplay;
    public PrefabReference targetDisplayInvalid;
    public float spawnCooldown;
    public int towerLimit;
}

public class TechBotTriggerToggleModel : TowerBehaviorModel
{
}

public class TowerBehaviorWithAbilityCooldownScaleModel : TowerBehaviorModel
{
    public float abilityCooldownScale;
}

public class BountyHunterZoneModel : SupportModel
{
}

public class CircleFootprintModel : FootprintModel
{
    public float radius;
}

public class VigilanteTowerBehaviorModel : TowerBehaviorWithAbilityCooldownScaleModel
{
    public float loseLifeAttackSpeedBuff;
    public float loseLifeRangeBuff;
    public int loseLifeBuffDurationFrames;
    public int loseLifeBuffCooldownFrames;
    public string buffLocsName;
    public PrefabReference buffDisplay;
    public string oneHealthHighestBloon;
    public float bloonLeakValueModifier;
}
