// Does the host's part: creates each loader, has it load its embedded bytes resource through the
// framework's call, and prints the tower it returns.
using System;
using BTD_Mod_Helper.Api;
using Il2CppAssets.Scripts.Models;
using Il2CppAssets.Scripts.Models.Towers;
using Il2CppAssets.Scripts.Models.Towers.Behaviors;
using UltimateCrosspathing.Loaders;

var loaders = new ModByteLoader<TowerModel>[] { new DesperadoLoader(), new SuperMonkeyBeaconLoader(), new TechBotPrimeLoader() };
foreach (ModByteLoader<TowerModel> loader in loaders)
{
    TowerModel tower = loader.Load()!;
    Console.WriteLine(tower.name);
    Console.WriteLine($"  cost {tower.cost}, range {tower.range}, footprint radius {((CircleFootprintModel)tower.footprint).radius}");
    for (int i = 0; i < tower.behaviors.Length; i++)
    {
        Model behavior = tower.behaviors[i];
        Console.WriteLine($"  behavior {behavior.GetType().Name} {behavior.name}");
    }
    for (int i = 0; i < tower.upgrades.Length; i++)
    {
        Model upgrade = tower.upgrades[i];
        Console.WriteLine($"  upgrade {upgrade.GetType().Name} {upgrade.name}");
    }
}
