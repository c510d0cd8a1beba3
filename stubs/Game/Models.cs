// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models, with the fields that the
// loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppSystem.Collections.Generic;

namespace Il2CppAssets.Scripts.Models;

public class Model : Il2CppSystem.Object
{
    public int runtimeTypeIndex;
    public bool isTower;
    public List<Model> childDependants;
    public string _name;

    public string name => _name;
}

public class EntityBehaviorModel : Model
{
}
