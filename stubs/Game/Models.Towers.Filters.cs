// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Towers.Filters, with the
// fields that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppAssets.Scripts.Models.Towers.Filters;

public class FilterModel : Model
{
}

public class FilterAllExceptTargetModel : FilterModel
{
    public bool cantbePaused;
}

public class FilterIfAttackHasTargetModel : FilterModel
{
    public string attackName;
}

public class FilterInvisibleModel : FilterModel
{
    public bool isActive;
    public bool ignoreBroadPhase;
}

public class FilterMarkedToPopModel : FilterModel
{
}

public class FilterMoabModel : FilterModel
{
    public bool flip;
}

public class FilterMutatedTargetModel : FilterModel
{
    public string mutationId;
    public Il2CppStringArray mutationIds;
    public bool inverse;
}
