// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack,
// with the fields that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.Weapons;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack;

public class AttackBehaviorModel : EntityBehaviorModel
{
}

public class AttackModel : TowerBehaviorModel
{
    public Il2CppReferenceArray<WeaponModel> weapons;
    public Il2CppReferenceArray<Model> behaviors;
    public float range;
    public TargetSupplierModel targetProvider;
    public float offsetX;
    public float offsetY;
    public float offsetZ;
    public bool attackThroughWalls;
    public bool fireWithoutTarget;
    public int framesBeforeRetarget;
    public bool addsToSharedGrid;
    public float sharedGridRange;
    public bool drawRangeCircle;
    public bool disableOnCreate;
    public bool fixedRange;
}
