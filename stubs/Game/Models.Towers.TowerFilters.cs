// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Towers.TowerFilters, with
// the fields that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
namespace Il2CppAssets.Scripts.Models.Towers.TowerFilters;

public class TowerFilterModel : Model
{
}
