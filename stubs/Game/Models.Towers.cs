// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Towers, with the fields
// that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Models.Entities;
using Il2CppAssets.Scripts.Models.Map;
using Il2CppAssets.Scripts.Models.TowerSets;
using Il2CppAssets.Scripts.Models.Towers.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.Mods;
using Il2CppAssets.Scripts.Models.Towers.Upgrades;
using Il2CppAssets.Scripts.Utils;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers;

public class TargetType : Il2CppObjectBase
{
    public string id;
    public bool isActionable;
}

public class TowerBehaviorModel : EntityBehaviorModel
{
}

public class TowerModel : EntityModel
{
    public float cost;
    public float range;
    public bool ignoreBlockers;
    public bool isGlobalRange;
    public int tier;
    public Il2CppStructArray<int> tiers;
    public TowerSet towerSet;
    public string towerTheme;
    public SpriteReference icon;
    public PrefabReference icon3D;
    public SpriteReference portrait;
    public SpriteReference instaIcon;
    public Il2CppStructArray<AreaType> areaTypes;
    public Il2CppReferenceArray<ApplyModModel> mods;
    public bool ignoreTowerForSelection;
    public FootprintModel footprint;
    public bool dontDisplayUpgrades;
    public SpriteReference emoteSpriteSmall;
    public SpriteReference emoteSpriteLarge;
    public bool doesntRotate;
    public bool hideInfoButton;
    public float bonusSelectionRadius;
    public Il2CppReferenceArray<UpgradePathModel> upgrades;
    public Il2CppStringArray appliedUpgrades;
    public Il2CppReferenceArray<TargetType> targetTypes;
    public UpgradePathModel paragonUpgrade;
    public bool isSubTower;
    public bool isBakable;
    public string powerName;
    public bool showPowerTowerBuffs;
    public float animationSpeed;
    public string towerSelectionMenuThemeId;
    public PrefabReference secondarySelectionMenu;
    public bool ignoreCoopAreas;
    public bool ignoreAreaChanges;
    public bool canAlwaysBeSold;
    public bool blockSelling;
    public bool isParagon;
    public bool ignoreMaxSellPercent;
    public bool isStunned;
    public bool ignoreStun;
    public bool isPrimedForRedeploy;
    public string geraldoItemName;
    public float sellbackModifierAdd;
    public string skinName;
    public bool dontAddMutatorsFromParent;
    public bool showBuffs;
    public bool destroyTowerOnRedistribution;
    public float displayScale;
    public bool useAirUnitHeight;
    public bool isTransformedTower;
    public bool cantBeStunned;
    public bool cantBeFrozen;
    public int frontierId;
}
