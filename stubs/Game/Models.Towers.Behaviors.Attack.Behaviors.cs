// Stand-in for the host: the game's types in
// Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors, with the fields that the loaders
// in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Models.Towers.Filters;
using Il2CppAssets.Scripts.Utils;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors;

public class AttackFilterModel : AttackBehaviorModel
{
    public Il2CppReferenceArray<FilterModel> filters;
}

public class AttackMinimumRangeModel : AttackBehaviorModel
{
    public float minimumRange;
}

public class RotateToTargetModel : AttackBehaviorModel
{
    public bool onlyRotateDuringThrow;
    public bool useThrowMarkerHeight;
    public bool rotateOnlyOnThrow;
    public int additionalRotation;
    public bool rotateTower;
    public bool useMainAttackRotation;
    public bool ignoreMainAttackIfPaused;
}

public class TargetSupplierModel : AttackBehaviorModel
{
    public bool isOnSubTower;
}

public class AmbushPointsSettingModel : TargetSupplierModel
{
    public bool isSelectable;
    public float pointSwitchDistance;
    public float pointSwitchDistanceSquared;
    public float minimumPointDistance;
    public float minimumPointDistanceSquared;
    public float dotSpacing;
    public float dotOffset;
    public PrefabReference display;
    public PrefabReference lineDisplay;
    public float lineDelay;
}

public class NoAmbushSettingModel : TargetSupplierModel
{
    public bool isSelectable;
}

public class TargetCamoModel : TargetSupplierModel
{
    public bool cantPrioritiseCamoOverride;
}

public class TargetClosePrioCamoModel : TargetCamoModel
{
    public bool isSelectable;
}

public class TargetDesperadoModel : TargetCamoModel
{
    public bool isSelectable;
    public bool canTargetMarked;
    public bool canPrioritiseCamo;
}

public class TargetFirstPrioCamoModel : TargetCamoModel
{
    public bool isSelectable;
}

public class TargetLastPrioCamoModel : TargetCamoModel
{
    public bool isSelectable;
}

public class TargetStrongPrioCamoModel : TargetCamoModel
{
    public bool isSelectable;
}

public class TargetDesperadoCloseModel : TargetDesperadoModel
{
}

public class TargetDesperadoFirstModel : TargetDesperadoModel
{
}

public class TargetDesperadoLastModel : TargetDesperadoModel
{
}

public class TargetDesperadoStrongModel : TargetDesperadoModel
{
}
