// Stand-in for the host: the game's types in Il2CppAssets.Scripts.Simulation.SMath, with the fields
// that the loaders in src/ write. Plain data; none of the game's logic is rebuilt.
namespace Il2CppAssets.Scripts.Simulation.SMath;

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}
