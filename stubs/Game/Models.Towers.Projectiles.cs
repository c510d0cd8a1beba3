// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Towers.Projectiles, with
// the fields that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Models.GenericBehaviors;
using Il2CppAssets.Scripts.Models.Towers.Filters;
using Il2CppAssets.Scripts.Utils;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Projectiles;

public class ProjectileModel : Model
{
    public PrefabReference display;
    public string id;
    public float maxPierce;
    public float pierce;
    public float scale;
    public bool ignoreBlockers;
    public bool usePointCollisionWithBloons;
    public bool canCollisionBeBlockedByMapLos;
    public Il2CppReferenceArray<FilterModel> filters;
    public Il2CppReferenceArray<Model> behaviors;
    public Il2CppStructArray<int> collisionPasses;
    public bool canCollideWithBloons;
    public float radius;
    public float vsBlockerRadius;
    public bool hasDamageModifiers;
    public bool dontUseCollisionChecker;
    public float checkCollisionInterval;
    public bool ignoreNonTargetable;
    public bool ignorePierceExhaustion;
    public string saveId;
    public DisplayModel displayModel;
    public bool cantCreateSubProjectiles;
}

public class ProjectileBehaviorModel : EntityBehaviorModel
{
    public int collisionPass;
}

public class DamageModifierModel : ProjectileBehaviorModel
{
}

public class ProjectileBehaviorWithOverlayModel : ProjectileBehaviorModel
{
    public string overlayType;
}
