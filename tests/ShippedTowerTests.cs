/*
 * Builds each loader and calls its parameterless Load, then checks the result against the shape
 * that TowerStream.Tower writes: the given name and cost, a footprint shared with behaviors[0],
 * and an upgrade path named after the tower.
 */
using BTD_Mod_Helper.Api;
using Il2CppAssets.Scripts.Models.Towers;
using Il2CppAssets.Scripts.Models.Towers.Upgrades;
using UltimateCrosspathing.Loaders;
using Xunit;

namespace Loaders.Tests
{
    /// <summary>
    /// Each loader, called as the framework calls it, returns the tower of its shipped resource.
    /// </summary>
    public class ShippedTowerTests
    {
        [Theory]
        [InlineData("Desperado", 400f)]
        [InlineData("SuperMonkeyBeacon", 1250f)]
        [InlineData("TechBotPrime", 900f)]
        public void HostCallReturnsTheShippedTower(string name, float cost)
        {
            ModByteLoader<TowerModel> loader = name switch
            {
                "Desperado" => new DesperadoLoader(),
                "SuperMonkeyBeacon" => new SuperMonkeyBeaconLoader(),
                _ => new TechBotPrimeLoader(),
            };
            TowerModel? tower = null;

            // Empty error output means the load raised no assertion, such as the one for leftover
            // bytes.
            Assert.Equal("", Harness.ErrorOutput(() => tower = loader.Load()));

            Assert.Equal(name, tower!.name);
            Assert.Equal(cost, tower.cost);
            Assert.Same(tower.footprint, tower.behaviors[0]);
            UpgradePathModel path = tower.upgrades[0];
            Assert.Equal(name + "-100", path.tower);
            Assert.Equal(name + " Upgrade", path.upgrade);
        }
    }
}
