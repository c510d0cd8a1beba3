// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.GenericBehaviors, with the
// fields that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Simulation.SMath;
using Il2CppAssets.Scripts.Utils;
using Il2CppSystem.Collections.Generic;

namespace Il2CppAssets.Scripts.Models.GenericBehaviors;

public enum DisplayCategory
{
}

public class AnimationChange : Il2CppSystem.Object
{
}

public class AssetPathModel : Model
{
    public PrefabReference assetPath;
}

public class DisplayModel : Model
{
    public PrefabReference display;
    public int layer;
    public Vector3 positionOffset;
    public float scale;
    public bool ignoreRotation;
    public List<AnimationChange> animationChanges;
    public float delayedReveal;
    public DisplayCategory category;
    public bool isAnimationPaused;
    public bool lockDisplayDelayModification;
}
