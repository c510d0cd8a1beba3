// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Models.Audio, with the fields
// that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
using Il2CppAssets.Scripts.Utils;

namespace Il2CppAssets.Scripts.Models.Audio;

public class SoundModel : Model
{
    public AudioClipReference assetId;
}
