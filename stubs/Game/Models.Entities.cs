// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Entities, with the fields
// that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Utils;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Entities;

public class EntityModel : Model
{
    public string baseId;
    public PrefabReference display;
    public Il2CppReferenceArray<Model> behaviors;
    public float radius;
}
