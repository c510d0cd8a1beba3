// Stand-in for the host: the game's types in
// Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions, with the fields that the loaders in src/
// write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Models.Effects;
using Il2CppAssets.Scripts.Models.GenericBehaviors;
using Il2CppAssets.Scripts.Models.Towers.Projectiles;
using Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions;

public class EmissionBehaviorModel : Model
{
}

public class EmissionModel : Model
{
    public Il2CppReferenceArray<EmissionBehaviorModel> behaviors;
}

public class ArcEmissionModel : EmissionModel
{
    public float angle;
    public float offset;
    public bool useProjectileRotation;
    public bool useAirUnitRotation;
    public int Count;
}

public class EmissionWithOffsetsModel : EmissionModel
{
    public Il2CppReferenceArray<ThrowMarkerOffsetModel> throwMarkerOffsetModels;
    public int projectileCount;
    public bool rotateProjectileWithTower;
    public float randomRotationCone;
    public bool spreadProjectilesAcrossMarkers;
}

public class InstantDamageEmissionModel : EmissionModel
{
}

public class LineProjectileEmissionModel : EmissionModel
{
    public bool useTargetAsEndPoint;
    public AssetPathModel displayPath;
    public float displayLength;
    public float displayLifetime;
    public bool ignoreBlockers;
    public EffectModel effectAtEndModel;
    public EffectModel effectAtStartModel;
    public float effectAtEndRate;
    public bool dontUseTowerPosition;
    public bool useTowerRotation;
    public bool useLengthSpeed;
    public float lengthSpeed;
    public float lengthPerFrame;
    public ProjectileModel projectileInitialHitModel;
    public ProjectileModel projectileAtEndModel;
    public EmissionModel emissionAtEndModel;
    public bool endProjectileSharesPierce;
    public EffectModel effectAtCollision;
    public int maxCollisionEffects;
    public bool emitFromTarget;
    public float emitFromTargetLength;
}

public class RandomEmissionModel : EmissionModel
{
    public float angle;
    public int count;
    public float startOffset;
    public bool useSpeedMultiplier;
    public float speedMultiplierMin;
    public float speedMultiplierMax;
    public float ejectPointRandomness;
    public bool useMainAttackRotation;
}

public class SingleEmissionModel : EmissionModel
{
}

public class RandomArcEmissionModel : ArcEmissionModel
{
    public float randomAngle;
    public float startOffset;
}
