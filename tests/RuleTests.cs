/*
 * Checks, loader by loader, the stream rules that TowerStream writes and the loaders read. Each
 * test starts from the small tower that Tower builds with that loader's Plan, then adds records or
 * sets fields on its nodes. It loads the bytes through Harness.Load, which also fails the test on
 * any error output; the last test calls the loader directly because it expects such output. Each
 * theory covers the loaders whose plan has a batch for the record type it uses, since a node whose
 * type is missing from the plan keeps slot 0 and is never written.
 */
using System;
using Il2CppAssets.Scripts.Models.Audio;
using Il2CppAssets.Scripts.Models.GenericBehaviors;
using Il2CppAssets.Scripts.Models.Map;
using Il2CppAssets.Scripts.Models.Towers;
using Il2CppAssets.Scripts.Models.Towers.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions;
using Il2CppAssets.Scripts.Models.Towers.Weapons;
using Xunit;

namespace Loaders.Tests
{
    /// <summary>
    /// The rules that the loaders' passes over the object table rest on, each checked through a
    /// loader's own Load on a hand-built stream.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The loader's own Plan is used because slot numbers and batch order depend on it. For the
        /// stream as built here, with any of the three plans, the containers come first (Model[] at
        /// slot 1, UpgradePathModel[] at 2), then the tower at 3, its footprint at 4 and its
        /// upgrade path at 5.
        /// </summary>
        static TowerStream Tower(string loader)
        {
            return TowerStream.Tower(Harness.Loaders[loader].Plan, "Tower", 500f, 40f);
        }

        [Theory]
        [InlineData("Desperado")]
        [InlineData("SuperMonkeyBeacon")]
        [InlineData("TechBotPrime")]
        public void ReferencesResolveByIndexWithZeroAsNull(string loader)
        {
            // ToBytes numbers slots from 1, so a stored 0 can only stand for null; the tower in
            // slot 3 refers to its footprint as slot 4.
            TowerModel tower = Harness.Load(loader, Tower(loader));

            // paragonUpgrade was stored as 0; the footprint is a record of a later batch.
            Assert.Null(tower.paragonUpgrade);
            Assert.Equal(7f, ((CircleFootprintModel)tower.footprint).radius);
        }

        [Theory]
        [InlineData("Desperado")]
        [InlineData("SuperMonkeyBeacon")]
        [InlineData("TechBotPrime")]
        public void NullFlagGivesNullAndFalseReadsTheString(string loader)
        {
            TowerStream stream = Tower(loader);
            // baseId goes out as a true null flag with no string after it, and towerTheme as a
            // false flag followed by the string; the String container writes its items with the
            // same flag rule when it is created.
            stream.Root.Set("baseId", null).Set("towerTheme", "Theme").Set("frontierId", 5)
                .Set("appliedUpgrades", stream.Add("String", null, "Upgrade"));

            TowerModel tower = Harness.Load(loader, stream);

            Assert.Null(tower.baseId);
            Assert.Equal("Theme", tower.towerTheme);
            Assert.Null(tower.appliedUpgrades[0]);
            Assert.Equal("Upgrade", tower.appliedUpgrades[1]);
            // frontierId is the last field of the TowerModel level, so getting 5 back shows that
            // the reads before it stayed in step.
            Assert.Equal(5, tower.frontierId);
        }

        [Theory]
        [InlineData("Desperado")]
        [InlineData("SuperMonkeyBeacon")]
        [InlineData("TechBotPrime")]
        public void BatchReadsBaseLevelsOfAllRecordsFirst(string loader)
        {
            TowerStream stream = Tower(loader);
            // The batch holds the tower's own path first, then First and Second. ToBytes writes
            // the Model level of all three before any UpgradePathModel level, so each record's
            // _name and its tower are separated in the stream.
            Node first = stream.Add("UpgradePathModel").Set("_name", "First").Set("tower", "Tower-100").Set("upgrade", "Upgrade 1");
            Node second = stream.Add("UpgradePathModel").Set("_name", "Second").Set("isTower", true).Set("upgrade", "Upgrade 2");
            // This array replaces the one Tower set, so the tower's own path stays in the batch
            // but is no longer listed in upgrades.
            stream.Root.Set("upgrades", stream.Add("UpgradePathModel[]", first, second));

            TowerModel tower = Harness.Load(loader, stream);

            Assert.Equal(("First", false, "Tower-100", "Upgrade 1"), (tower.upgrades[0].name, tower.upgrades[0].isTower, tower.upgrades[0].tower, tower.upgrades[0].upgrade));
            // Second sets isTower and leaves tower null while First does the opposite, so a value
            // read onto the wrong record would show here.
            Assert.Equal(("Second", true, null, "Upgrade 2"), (tower.upgrades[1].name, tower.upgrades[1].isTower, tower.upgrades[1].tower, tower.upgrades[1].upgrade));
        }

        [Theory]
        [InlineData("Desperado")]
        [InlineData("SuperMonkeyBeacon")]
        [InlineData("TechBotPrime")]
        public void LinkPassFillsArraysAndListsAfterTheFields(string loader)
        {
            TowerStream stream = Tower(loader);
            // This is a second footprint; the tower's footprint field still points to the one
            // Tower made.
            Node footprint = stream.Add("CircleFootprintModel");
            Node path = stream.Add("UpgradePathModel");
            // Both containers are written with only their length when they are created, and they
            // get their element slots in the closing link section; the null item goes out as slot
            // 0.
            stream.Root.Set("behaviors", stream.Add("Model[]", footprint, null)).Set("childDependants", stream.Add("List", footprint, path));

            TowerModel tower = Harness.Load(loader, stream);

            Assert.Equal(2, tower.behaviors.Length);
            Assert.IsType<CircleFootprintModel>(tower.behaviors[0]);
            Assert.Null(tower.behaviors[1]);
            Assert.Equal(2, tower.childDependants.Count);
            // Both containers resolve the same slot to the one record created for it, so they hold
            // the same object.
            Assert.Same(tower.behaviors[0], tower.childDependants[0]);
            Assert.IsType<Il2CppAssets.Scripts.Models.Towers.Upgrades.UpgradePathModel>(tower.childDependants[1]);
        }

        [Theory]
        [InlineData("Desperado")]
        [InlineData("SuperMonkeyBeacon")]
        [InlineData("TechBotPrime")]
        public void ValueArraysAreFilledAtCreation(string loader)
        {
            TowerStream stream = Tower(loader);
            // AreaType, Int32 and TargetType are value containers: WriteContainer writes their
            // elements along with the length, and ToBytes gives them no link section because their
            // names neither end in [] nor equal List.
            stream.Root.Set("tiers", stream.Add("Int32", 1, 0, 2))
                .Set("areaTypes", stream.Add("AreaType", 1, 3))
                .Set("targetTypes", stream.Add("TargetType", ("First", true), ("Last", false)));

            TowerModel tower = Harness.Load(loader, stream);

            Assert.Equal(new[] { 1, 0, 2 }, new[] { tower.tiers[0], tower.tiers[1], tower.tiers[2] });
            Assert.Equal(new[] { (AreaType)1, (AreaType)3 }, new[] { tower.areaTypes[0], tower.areaTypes[1] });
            // Each TargetType element is written as a plain string id with no null flag, followed
            // by a bool.
            Assert.Equal(("First", true), (tower.targetTypes[0].id, tower.targetTypes[0].isActionable));
            Assert.Equal(("Last", false), (tower.targetTypes[1].id, tower.targetTypes[1].isActionable));
        }

        /// <summary>
        /// TechBotPrime is left out because its plan has no WeaponModel batch.
        /// </summary>
        [Theory]
        [InlineData("Desperado")]
        [InlineData("SuperMonkeyBeacon")]
        public void WeaponFloatsAreWrittenThroughReflection(string loader)
        {
            TowerStream stream = Tower(loader);
            // The values are distinct and nonzero, so a read that swapped or skipped one of these
            // floats would fail; modelName is the last field of the WeaponModel level.
            Node weapon = stream.Add("WeaponModel").Set("animationOffset", 0.25f).Set("rate", 0.5f)
                .Set("customStartCooldown", 2f).Set("modelName", "Weapon");
            stream.Root.Set("behaviors", stream.Add("Model[]", weapon));

            var loaded = (WeaponModel)Harness.Load(loader, stream).behaviors[0];

            Assert.Equal((0.25f, 0.5f, 2f, "Weapon"), (loaded.animationOffset, loaded.rate, loaded.customStartCooldown, loaded.modelName));
        }

        /// <summary>
        /// Only SuperMonkeyBeacon's plan has a RandomArcEmissionModel batch.
        /// </summary>
        [Fact]
        public void ArcEmissionCountIsWrittenThroughReflection()
        {
            TowerStream stream = Tower("SuperMonkeyBeacon");
            // The chain reads the Model, EmissionModel, ArcEmissionModel and
            // RandomArcEmissionModel levels in turn. Count ends the ArcEmissionModel level and
            // randomAngle opens the last one, so both sides of that boundary are checked.
            Node emission = stream.Add("RandomArcEmissionModel").Set("angle", 90f).Set("Count", 3).Set("randomAngle", 15f);
            stream.Root.Set("behaviors", stream.Add("Model[]", emission));

            var loaded = (RandomArcEmissionModel)Harness.Load("SuperMonkeyBeacon", stream).behaviors[0];

            Assert.Equal((90f, 3, 15f), (loaded.angle, loaded.Count, loaded.randomAngle));
        }

        [Theory]
        [InlineData("Desperado")]
        [InlineData("SuperMonkeyBeacon")]
        [InlineData("TechBotPrime")]
        public void AssetReferencesKeepTheirStrings(string loader)
        {
            TowerStream stream = Tower(loader);
            // Kind s fields carry no null flag, and one left unset is written as the empty string.
            Node sound = stream.Add("SoundModel").Set("assetId", "Sound");
            // display is read at the EntityModel level, icon at the TowerModel level and assetId
            // at the SoundModel level, so the rule is checked at three levels.
            stream.Root.Set("display", "Display").Set("icon", "Icon").Set("behaviors", stream.Add("Model[]", sound));

            TowerModel tower = Harness.Load(loader, stream);

            Assert.Equal("Display", tower.display.guidRef);
            Assert.Equal("Icon", tower.icon.guidRef);
            Assert.Equal("Sound", ((SoundModel)tower.behaviors[0]).assetId.guidRef);
        }

        [Theory]
        [InlineData("Desperado")]
        [InlineData("SuperMonkeyBeacon")]
        [InlineData("TechBotPrime")]
        public void DisplayCategoryTakesTwoBytes(string loader)
        {
            TowerStream stream = Tower(loader);
            // category is kind h and is written as two bytes; the two true flags after it check
            // that reading category left the stream in step.
            Node display = stream.Add("DisplayModel").Set("display", "Display").Set("delayedReveal", 0.5f)
                .Set("category", 2).Set("isAnimationPaused", true).Set("lockDisplayDelayModification", true);
            stream.Root.Set("behaviors", stream.Add("Model[]", display));

            var loaded = (DisplayModel)Harness.Load(loader, stream).behaviors[0];

            Assert.Equal((0.5f, (DisplayCategory)2, true, true), (loaded.delayedReveal, loaded.category, loaded.isAnimationPaused, loaded.lockDisplayDelayModification));
        }

        [Theory]
        [InlineData("Desperado")]
        [InlineData("SuperMonkeyBeacon")]
        [InlineData("TechBotPrime")]
        public void LeftoverBytesAssertAndWrongTypesThrow(string loader)
        {
            // This test takes the loader straight from Harness.Loaders, because Harness.Load would
            // fail on the assertion text it expects.
            Func<byte[], TowerModel?> load = Harness.Loaders[loader].Load;
            byte[] bytes = Tower(loader).ToBytes();
            TowerModel? tower = null;

            // One extra zero byte follows the root slot. The Debug.Assert stub only writes to the
            // error output, so Load still returns the tower.
            Assert.Contains("Assertion failed", Harness.ErrorOutput(() => tower = load([.. bytes, 0])));
            Assert.Equal("Tower", tower!.name);

            TowerStream stream = Tower(loader);
            // footprint now names an UpgradePathModel record, which is no footprint, and the load
            // is expected to throw InvalidCastException.
            stream.Root.Set("footprint", stream.Add("UpgradePathModel"));
            Assert.Throws<InvalidCastException>(() => load(stream.ToBytes()));
        }
    }
}
