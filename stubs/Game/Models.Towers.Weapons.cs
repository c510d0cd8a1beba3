// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Towers.Weapons, with the
// fields that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions;
using Il2CppAssets.Scripts.Models.Towers.Projectiles;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Weapons;

public class WeaponModel : Model
{
    public int animation;
    public float animationOffset;
    public EmissionModel emission;
    public float ejectX;
    public float ejectY;
    public float ejectZ;
    public ProjectileModel projectile;
    public bool fireWithoutTarget;
    public bool fireBetweenRounds;
    public Il2CppReferenceArray<Model> behaviors;
    public float rate;
    public bool useAttackPosition;
    public bool startInCooldown;
    public float customStartCooldown;
    public bool animateOnMainAttack;
    public bool storeTargetOnAnimationStart;
    public bool isStunned;
    public string modelName;
}

public class WeaponBehaviorModel : EntityBehaviorModel
{
}
