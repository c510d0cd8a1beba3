// Writes streams in the layout that the loaders' Load methods read. The tests build their streams
// with it, and the bytes resources in src/ were written with TowerStream.Tower(...).ToBytes().
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Loaders.Tests
{
    /// <summary>
    /// One entry of the object table: a model record with its Fields, or a container whose Items
    /// are values or the records it holds. Slot is given out when the stream is written.
    /// </summary>
    public sealed class Node
    {
        public readonly string Type;
        public readonly object?[] Items;
        public readonly Dictionary<string, object?> Fields = new Dictionary<string, object?>();
        public int Slot;

        public Node(string type, object?[] items)
        {
            Type = type;
            Items = items;
        }

        public Node Set(string field, object? value)
        {
            Fields[field] = value;
            return this;
        }
    }

    /// <summary>
    /// The order in which one loader's Load creates its containers and its record batches. The
    /// field pass follows the record order; the link pass follows the "[]" containers, then "List".
    /// </summary>
    public sealed record Plan(string[] Containers, string[] Records);

    public sealed class TowerStream
    {
        /// <summary>
        /// The fields each inheritance level reads, in stream order, as name:kind with i an int, f a
        /// float, h a two-byte unsigned int, b a bool, n a nullable string (flag first), s a plain
        /// string and r a table slot.
        /// </summary>
        static readonly Dictionary<string, string> Levels = new Dictionary<string, string>
        {
            ["Model"] = "runtimeTypeIndex:i isTower:b childDependants:r _name:n",
            ["EntityModel"] = "baseId:n display:s behaviors:r radius:f",
            ["TowerModel"] = "cost:f range:f ignoreBlockers:b isGlobalRange:b tier:i tiers:r towerSet:i towerTheme:n icon:s icon3D:s portrait:s instaIcon:s areaTypes:r mods:r ignoreTowerForSelection:b footprint:r dontDisplayUpgrades:b emoteSpriteSmall:s emoteSpriteLarge:s doesntRotate:b hideInfoButton:b bonusSelectionRadius:f upgrades:r appliedUpgrades:r targetTypes:r paragonUpgrade:r isSubTower:b isBakable:b powerName:n showPowerTowerBuffs:b animationSpeed:f towerSelectionMenuThemeId:n secondarySelectionMenu:s ignoreCoopAreas:b ignoreAreaChanges:b canAlwaysBeSold:b blockSelling:b isParagon:b ignoreMaxSellPercent:b isStunned:b ignoreStun:b isPrimedForRedeploy:b geraldoItemName:n sellbackModifierAdd:f skinName:n dontAddMutatorsFromParent:b showBuffs:b destroyTowerOnRedistribution:b displayScale:f useAirUnitHeight:b isTransformedTower:b cantBeStunned:b cantBeFrozen:b frontierId:i",
            ["FootprintModel"] = "doesntBlockTowerPlacement:b ignoresPlacementCheck:b ignoresTowerOverlap:b",
            ["CircleFootprintModel"] = "radius:f",
            ["UpgradePathModel"] = "tower:n upgrade:n",
            ["SoundModel"] = "assetId:s",
            ["DisplayModel"] = "display:s layer:i offsetX:f offsetY:f offsetZ:f scale:f ignoreRotation:b animationChanges:r delayedReveal:f category:h isAnimationPaused:b lockDisplayDelayModification:b",
            ["WeaponModel"] = "animation:i animationOffset:f emission:r ejectX:f ejectY:f ejectZ:f projectile:r fireWithoutTarget:b fireBetweenRounds:b behaviors:r rate:f useAttackPosition:b startInCooldown:b customStartCooldown:f animateOnMainAttack:b storeTargetOnAnimationStart:b isStunned:b modelName:n",
            ["EmissionModel"] = "behaviors:r",
            ["ArcEmissionModel"] = "angle:f offset:f useProjectileRotation:b useAirUnitRotation:b Count:i",
            ["RandomArcEmissionModel"] = "randomAngle:f startOffset:f",
        };

        /// <summary>
        /// The levels that each record type's Set_v chain reads, base first; levels that read no
        /// bytes are left out.
        /// </summary>
        static readonly Dictionary<string, string[]> Chains = new Dictionary<string, string[]>
        {
            ["TowerModel"] = new[] { "Model", "EntityModel", "TowerModel" },
            ["CircleFootprintModel"] = new[] { "Model", "FootprintModel", "CircleFootprintModel" },
            ["UpgradePathModel"] = new[] { "Model", "UpgradePathModel" },
            ["SoundModel"] = new[] { "Model", "SoundModel" },
            ["DisplayModel"] = new[] { "Model", "DisplayModel" },
            ["WeaponModel"] = new[] { "Model", "WeaponModel" },
            ["RandomArcEmissionModel"] = new[] { "Model", "EmissionModel", "ArcEmissionModel", "RandomArcEmissionModel" },
        };

        public static readonly Plan Desperado = new Plan(
            new[] { "AreaType", "Model[]", "Int32", "ApplyModModel[]", "UpgradePathModel[]", "String", "TargetType", "WeaponModel[]", "FilterModel[]", "BloonBehaviorModel[]", "DamageModifierModel[]", "TowerFilterModel[]", "ThrowMarkerOffsetModel[]", "EmissionBehaviorModel[]", "List" },
            "TowerModel ApplyModModel CircleFootprintModel UpgradePathModel CreateEffectOnPlaceModel EffectModel CreateSoundOnUpgradeModel SoundModel CreateSoundOnSellModel CreateEffectOnSellModel CreateSoundOnTowerPlaceModel CreateEffectOnUpgradeModel VigilanteTowerBehaviorModel BuffIndicatorModel AttackModel WeaponModel InstantDamageEmissionModel ProjectileModel FilterAllExceptTargetModel DamageModel ProjectileFilterModel InstantModel DisplayModel EjectEffectModel BurstWeaponBehaviorModel CritRollWithDistanceModel VagrantWeaponBehaviorModel RotateToTargetModel AttackFilterModel FilterInvisibleModel FilterIfAttackHasTargetModel TargetDesperadoFirstModel TargetDesperadoLastModel TargetDesperadoCloseModel TargetDesperadoStrongModel RandomEmissionModel TravelStraitModel KnockbackModel ThrowMarkerOffsetModel LineProjectileEmissionModel DamageModifierForTagModel AgeModel AttackMinimumRangeModel AbilityModel TakeAimModel CreateSoundOnAbilityModel EmitOnDamageModel StandoffModel AddBehaviorToBloonModel DamageOverTimeModel EmitOnDestroyModel SingleEmissionModel BountyHunterZoneModel DesperadoMarkModel GiveCashOnPopModel WeaponRateMinModel FilterMutatedTargetModel MarkedToPopModel MarkedToPopProjectileBehaviorModel FilterMarkedToPopModel CreateSoundOnProjectileCreatedModel ZeroRotationOnAbilityModel CreateProjectileOnContactModel AssetPathModel BloonDistanceRateBonusModel EmissionWithOffsetsModel AlternateAnimationModel TheBlazingSunModel".Split(' '));

        public static readonly Plan SuperMonkeyBeacon = new Plan(
            new[] { "AreaType", "Model[]", "Int32", "ApplyModModel[]", "UpgradePathModel[]", "String", "AttackModel[]", "WeaponModel[]", "FilterModel[]", "TargetType", "List" },
            "TowerModel CircleFootprintModel UpgradePathModel CreateSoundOnMonkeyMoneyActivatedModel SoundModel PowerProTowerModel CreateEffectOnSellModel EffectModel CreateEffectOnPlaceModel PlayAnimationIndexModel CreateSoundOnTowerPlaceModel CreateSoundOnSellModel CreateEffectOnUpgradeModel CreateSoundOnUpgradeModel AbilityModel ActivateAttackModel AttackModel WeaponModel SingleEmissionModel ProjectileModel DamageModel AgeModel DisplayModel CreateEffectOnAbilityModel CreateSoundOnAbilityModel FilterMoabModel SlowModel DamageUpPerAbilityActivateModifierModel DamageUpPerAbilityActivateModel AddFreeTowerAfterRoundsModel RandomArcEmissionModel FilterInvisibleModel TravelStraitModel ProjectileFilterModel RotateToTargetModel AttackFilterModel TargetFirstPrioCamoModel TargetLastPrioCamoModel TargetClosePrioCamoModel TargetStrongPrioCamoModel EjectEffectModel CreateSoundOnProjectileCreatedModel WeaponRateMinModel".Split(' '));

        public static readonly Plan TechBotPrime = new Plan(
            new[] { "AreaType", "Model[]", "Int32", "ApplyModModel[]", "UpgradePathModel[]", "String", "TargetType", "WeaponModel[]", "List" },
            "TowerModel CircleFootprintModel UpgradePathModel PowerProTowerModel CreateEffectOnSellModel EffectModel CreateEffectOnPlaceModel PlayAnimationIndexModel CreateSoundOnTowerPlaceModel SoundModel CreateSoundOnSellModel CreateSoundOnUpgradeModel CreateEffectOnUpgradeModel TechAmbushBotSpawnerModel SavedSubTowerModel IgnoreAllMutatorsTowerModel AbilityModel AmbushTechModel CreateSoundOnAbilityModel DisplayModel TechBotLinkModel CreateEffectOnAbilityModel TechBotUnlinkModel AttackModel AmbushPointsSettingModel NoAmbushSettingModel TechLinkCooldownScaleModel TechLinkActivateRadiusModel TechBotTriggerToggleModel ActivateTechBotModel TechLinkAbilityProjectileDamageModel TechLinkTriggerUnlinkedAbilityModel TechLinkActivateTowerDamageModel".Split(' '));

        readonly Plan plan;
        readonly List<Node> nodes = new List<Node>();

        /// <summary>
        /// The record whose slot ends the stream.
        /// </summary>
        public Node Root = null!;

        public TowerStream(Plan plan)
        {
            this.plan = plan;
        }

        /// <summary>
        /// Adds a record of the given type, or a container of the given kind holding items:
        /// ints for "AreaType" and "Int32", strings or null for "String", (id, isActionable) pairs
        /// for "TargetType", and records or null for "X[]" and "List".
        /// </summary>
        public Node Add(string type, params object?[] items)
        {
            var node = new Node(type, items);
            nodes.Add(node);
            return node;
        }

        /// <summary>
        /// The tower of a bytes resource: named name, with a cost and a range, a circle footprint
        /// that is also its only behavior, and one upgrade path.
        /// </summary>
        public static TowerStream Tower(Plan plan, string name, float cost, float range)
        {
            var stream = new TowerStream(plan);
            Node footprint = stream.Add("CircleFootprintModel").Set("_name", "CircleFootprintModel_").Set("radius", 7f);
            Node path = stream.Add("UpgradePathModel").Set("_name", "UpgradePathModel_").Set("tower", name + "-100").Set("upgrade", name + " Upgrade");
            stream.Root = stream.Add("TowerModel").Set("_name", name).Set("baseId", name).Set("cost", cost).Set("range", range)
                .Set("footprint", footprint).Set("behaviors", stream.Add("Model[]", footprint)).Set("upgrades", stream.Add("UpgradePathModel[]", path));
            return stream;
        }

        public byte[] ToBytes()
        {
            int slot = 1;
            foreach (string type in plan.Containers.Concat(plan.Records))
            {
                foreach (Node node in Batch(type))
                {
                    node.Slot = slot++;
                }
            }
            using var bytes = new MemoryStream();
            using var writer = new BinaryWriter(bytes);
            writer.Write(slot);
            foreach (string type in plan.Containers)
            {
                List<Node> batch = Batch(type);
                writer.Write(batch.Count);
                foreach (Node node in batch)
                {
                    WriteContainer(writer, node);
                }
            }
            foreach (string type in plan.Records)
            {
                writer.Write(Batch(type).Count);
            }
            int start = 1 + nodes.Count(node => plan.Containers.Contains(node.Type));
            foreach (string type in plan.Records)
            {
                List<Node> batch = Batch(type);
                writer.Write(start);
                writer.Write(batch.Count);
                start += batch.Count;
                if (batch.Count == 0)
                {
                    continue;
                }
                foreach (string level in Chains[type])
                {
                    foreach (Node node in batch)
                    {
                        WriteFields(writer, Levels[level], node);
                    }
                }
            }
            foreach (string type in plan.Containers.Where(type => type.EndsWith("[]") || type == "List"))
            {
                List<Node> batch = Batch(type);
                writer.Write(batch.Count);
                foreach (Node node in batch)
                {
                    writer.Write(node.Slot);
                    foreach (object? item in node.Items)
                    {
                        writer.Write(SlotOf(item));
                    }
                }
            }
            writer.Write(Root.Slot);
            writer.Flush();
            return bytes.ToArray();
        }

        List<Node> Batch(string type)
        {
            return nodes.Where(node => node.Type == type).ToList();
        }

        static int SlotOf(object? value)
        {
            return value is Node node ? node.Slot : 0;
        }

        static void WriteNullable(BinaryWriter writer, string? value)
        {
            writer.Write(value == null);
            if (value != null)
            {
                writer.Write(value);
            }
        }

        /// <summary>
        /// Writes what the creation pass reads of a container: its length, then the elements of a
        /// value array; reference arrays and lists get their elements in the link pass.
        /// </summary>
        static void WriteContainer(BinaryWriter writer, Node node)
        {
            writer.Write(node.Items.Length);
            foreach (object? item in node.Items)
            {
                switch (node.Type)
                {
                    case "AreaType":
                    case "Int32":
                        writer.Write((int)item!);
                        break;
                    case "String":
                        WriteNullable(writer, (string?)item);
                        break;
                    case "TargetType":
                        var (id, isActionable) = ((string, bool))item!;
                        writer.Write(id);
                        writer.Write(isActionable);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one level's fields of a record; a field it was not given gets 0, false, null, ""
        /// or slot 0.
        /// </summary>
        static void WriteFields(BinaryWriter writer, string level, Node node)
        {
            foreach (string field in level.Split(' '))
            {
                node.Fields.TryGetValue(field[..^2], out object? value);
                switch (field[^1])
                {
                    case 'i':
                        writer.Write((int)(value ?? 0));
                        break;
                    case 'f':
                        writer.Write((float)(value ?? 0f));
                        break;
                    case 'h':
                        writer.Write((ushort)(int)(value ?? 0));
                        break;
                    case 'b':
                        writer.Write((bool)(value ?? false));
                        break;
                    case 's':
                        writer.Write((string)(value ?? ""));
                        break;
                    case 'n':
                        WriteNullable(writer, (string?)value);
                        break;
                    default:
                        writer.Write(SlotOf(value));
                        break;
                }
            }
        }
    }
}
