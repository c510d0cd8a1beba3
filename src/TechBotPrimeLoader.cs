/*
 * Rebuilds a tower model graph from a flat binary stream in five passes over one shared object
 * table. Load first fills the primitive arrays and allocates empty arrays and lists of the
 * recorded sizes. It then creates every model object uninitialized, one batch per type, each
 * object taking the next table slot. Next, a Set_v_*_Fields call per batch reads that batch's
 * scalar fields and resolves its object fields by table index, and finally the Link* passes fill
 * the arrays and lists with their elements. Slot numbers are never stored beside the objects but
 * follow from the order of these calls, so the stream layout and this call sequence must match
 * exactly.
 */
using Il2CppAssets.Scripts.Models.Audio;
using Il2CppAssets.Scripts.Models.Effects;
using Il2CppAssets.Scripts.Models.Entities;
using Il2CppAssets.Scripts.Models.GenericBehaviors;
using Il2CppAssets.Scripts.Models.Map;
using Il2CppAssets.Scripts.Models.TowerSets;
using Il2CppAssets.Scripts.Models.Towers;
using Il2CppAssets.Scripts.Models.Towers.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.Mods;
using Il2CppAssets.Scripts.Models.Towers.Upgrades;
using Il2CppAssets.Scripts.Models.Towers.Weapons;
using Il2CppAssets.Scripts.Unity.Display;
using Il2CppAssets.Scripts.Unity.UI_New.InGame;
using Il2CppAssets.Scripts.Utils;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppNinjaKiwi.Common;
using Il2CppSystem;
using Il2CppSystem.Collections.Generic;
using Il2CppSystem.Reflection;
using Il2CppSystem.Runtime.Serialization;
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;

using BTD_Mod_Helper.Api;
using BTD_Mod_Helper.Extensions;

namespace UltimateCrosspathing.Loaders
{
    /// <summary>
    /// Reads one TowerModel through the byte loader base type. Every helper shares the reader in br
    /// and the slot cursor in mIndex, so the helpers only make sense while Load is running and only
    /// in the order Load calls them.
    /// </summary>
    public class TechBotPrimeLoader : ModByteLoader<TowerModel>
    {
        /// <summary>
        /// Assigned at the start of Load and read by every helper. The reader it holds is disposed
        /// when Load's using block ends, so no helper can be called on its own outside Load.
        /// </summary>
        BinaryReader br = null!;
        /// <summary>
        /// Next free slot in the object table. It starts at 1, so slot 0 is never written by any
        /// creation step, and a stored index of 0 gives null to the field or element it feeds, for
        /// example a tower whose paragonUpgrade should stay unset.
        /// </summary>
        int mIndex = 1;
        /// <summary>
        /// Lets the reflection lookups in Set_v_AbilityModel_Fields and
        /// Set_v_AmbushPointsSettingModel_Fields find the named fields whatever their visibility,
        /// whether instance or static.
        /// </summary>
        const BindingFlags bindFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Names the packed bytes file for this tower; the layout inside that file must line up
        /// with the call sequence in Load, value for value.
        /// </summary>
        protected override string BytesFileName => "TechBotPrimes.bytes";

        /// <summary>
        /// Fills the reference arrays that CreateArraySet allocated. The stream gives the number of
        /// arrays, then for each array its table slot followed by one element index per position.
        /// The element count itself is not stored, because the length fixed at creation drives the
        /// inner loop. Example: an array of length 2 in slot 7 is encoded as 7, a, b and ends up
        /// holding the objects from slots a and b.
        /// </summary>
        private void LinkArray<T>() where T : Il2CppObjectBase
        {
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                int index = br.ReadInt32();
                // This cast throws if the slot holds an array of a different element type, so the
                // type argument of each LinkArray call must match the CreateArraySet call that
                // made that array.
                Il2CppReferenceArray<T> array = (Il2CppReferenceArray<T>)m[index];
                for (int j = 0; j < array.Length; j++)
                {
                    // Elements are written into the existing array object, so every model that
                    // already points to this array during the Set passes sees the filled contents.
                    // An element index of 0 leaves that position null.
                    array[j] = (T)m[br.ReadInt32()];
                }
            }
        }
        /// <summary>
        /// Fills the lists that CreateListSet allocated. The stream gives the number of lists, then
        /// per list its slot followed by one element index for each item the list should hold.
        /// </summary>
        private void LinkList<T>() where T : Il2CppObjectBase
        {
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                int index = br.ReadInt32();
                Il2CppSystem.Collections.Generic.List<T> list = (Il2CppSystem.Collections.Generic.List<T>)m[index];
                // Capacity serves as the item count: CreateListSet built the list with the stored
                // count as its capacity and it is still empty here, so adding exactly that many
                // items fills it without triggering growth. Example: capacity 3 reads three
                // indices and ends with Count 3. A list made with capacity 0 reads nothing and
                // stays empty.
                for (int j = 0; j < list.Capacity; j++)
                {
                    // Add is required rather than indexed assignment, because the list starts with
                    // Count 0 and the indexer would throw on every position.
                    list.Add((T)m[br.ReadInt32()]);
                }
            }
        }
        /// <summary>
        /// Fills string-keyed dictionaries. Per dictionary the stream gives its slot, an entry
        /// count, then pairs of key string and value slot. The indexer assigns, so a repeated key
        /// overwrites the earlier value instead of throwing.
        /// </summary>
        private void LinkDictionary<T>() where T : Il2CppObjectBase
        {
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                int index = br.ReadInt32();
                Il2CppSystem.Collections.Generic.Dictionary<string, T> dictionary = (Il2CppSystem.Collections.Generic.Dictionary<string, T>)m[index];
                int entryCount = br.ReadInt32();
                for (int j = 0; j < entryCount; j++)
                {
                    string key = br.ReadString();
                    int valueIndex = br.ReadInt32();
                    dictionary[key] = (T)m[valueIndex];
                }
            }
        }
        /// <summary>
        /// Same as LinkDictionary except that no keys are stored: only value slots are read, and
        /// each value's name becomes its key.
        /// </summary>
        private void LinkModelDictionary<T>() where T : Il2CppAssets.Scripts.Models.Model
        {
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                int index = br.ReadInt32();
                Il2CppSystem.Collections.Generic.Dictionary<string, T> dictionary = (Il2CppSystem.Collections.Generic.Dictionary<string, T>)m[index];
                int entryCount = br.ReadInt32();
                for (int j = 0; j < entryCount; j++)
                {
                    var valueIndex = br.ReadInt32();
                    var value = (T)m[valueIndex];
                    // Two values that share a name land on the same key, and the later one
                    // replaces the earlier.
                    dictionary[value.name] = value;
                }
            }
        }
        /// <summary>
        /// Same layout as LinkDictionary, a slot, an entry count, then key and value slot pairs,
        /// applied to SerializableDictionary containers.
        /// </summary>
        private void LinkSerializableDictionary<T>() where T : Il2CppObjectBase
        {
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                int index = br.ReadInt32();
                Il2CppNinjaKiwi.Common.SerializableDictionary<string, T> dictionary = (Il2CppNinjaKiwi.Common.SerializableDictionary<string, T>)m[index];
                int entryCount = br.ReadInt32();
                for (int j = 0; j < entryCount; j++)
                {
                    string key = br.ReadString();
                    int valueIndex = br.ReadInt32();
                    dictionary[key] = (T)m[valueIndex];
                }
            }
        }
        /// <summary>
        /// Same as LinkModelDictionary for SerializableDictionary containers: only value slots are
        /// stored and keys come from each model's name.
        /// </summary>
        private void LinkModelSerializableDictionary<T>() where T : Il2CppAssets.Scripts.Models.Model
        {
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                int index = br.ReadInt32();
                Il2CppNinjaKiwi.Common.SerializableDictionary<string, T> dictionary = (Il2CppNinjaKiwi.Common.SerializableDictionary<string, T>)m[index];
                int entryCount = br.ReadInt32();
                for (int j = 0; j < entryCount; j++)
                {
                    var valueIndex = br.ReadInt32();
                    var value = (T)m[valueIndex];
                    dictionary[value.name] = value;
                }
            }
        }

        /// <summary>
        /// Reads the int arrays completely at creation time, because they hold values rather than
        /// references. The stream gives a batch count, then for each array its length and that many
        /// ints, and each array takes the next table slot. Example: batch count 1, length 3, then
        /// three ints yields one filled array in the next free slot.
        /// </summary>
        private void Read_a_Int32_Array()
        {
            var array_count = br.ReadInt32();
            for (int i = 0; i < array_count; i++)
            {
                var count = br.ReadInt32();
                // A length of 0 gives an empty array and consumes no further ints.
                Il2CppStructArray<int> array = new Il2CppStructArray<int>(count);
                for (int j = 0; j < array.Length; j++)
                {
                    array[j] = br.ReadInt32();
                }
                m[mIndex++] = array;
            }
        }
        /// <summary>
        /// Reads string arrays completely at creation time. Every element carries its own null
        /// flag, so null entries inside an array survive the round trip.
        /// </summary>
        private void Read_a_String_Array()
        {
            var array_count = br.ReadInt32();
            for (int i = 0; i < array_count; i++)
            {
                var count = br.ReadInt32();
                var array = new Il2CppStringArray(count);
                for (int j = 0; j < array.Length; j++)
                {
                    // Flag true means null and no string bytes follow; flag false means a
                    // BinaryReader length-prefixed string follows.
                    array[j] = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                }
                m[mIndex++] = array;
            }
        }
        /// <summary>
        /// Builds each TargetType inline from an id string and an actionable flag. No null flag is
        /// read here, so every element becomes a new object and none stays null.
        /// </summary>
        private void Read_a_TargetType_Array()
        {
            var array_count = br.ReadInt32();
            for (int i = 0; i < array_count; i++)
            {
                var count = br.ReadInt32();
                var array = new Il2CppReferenceArray<TargetType>(count);
                for (int j = 0; j < array.Length; j++)
                {
                    // Object initializer members are evaluated in source order, so id is read
                    // before isActionable, which is the order the stream holds them in.
                    array[j] = new()
                    {
                        id = br.ReadString(),
                        isActionable = br.ReadBoolean()
                    };
                }
                m[mIndex++] = array;
            }
        }
        /// <summary>
        /// Keeps a managed AreaType[] in the table rather than an Il2Cpp array;
        /// Set_v_TowerModel_Fields converts it when it assigns areaTypes. Each enum value takes a
        /// 32-bit int in the stream.
        /// </summary>
        private void Read_a_AreaType_Array()
        {
            var array_count = br.ReadInt32();
            for (int i = 0; i < array_count; i++)
            {
                var count = br.ReadInt32();
                AreaType[] array = new AreaType[count];
                for (int j = 0; j < array.Length; j++)
                {
                    // The cast does not check the range, so a number with no named AreaType passes
                    // through unchanged.
                    array[j] = (AreaType)br.ReadInt32();
                }
                m[mIndex++] = array;
            }
        }

        /// <summary>
        /// Allocates empty reference arrays of the stored lengths, one slot each. Their elements
        /// stay null through the Set passes until LinkArray fills them.
        /// </summary>
        private void CreateArraySet<T>() where T : Il2CppObjectBase
        {
            var c = br.ReadInt32();
            for (int i = 0; i < c; i++)
            {
                m[mIndex++] = new Il2CppReferenceArray<T>(br.ReadInt32());
            }
        }
        /// <summary>
        /// Allocates empty lists whose capacity is the stored item count; LinkList later reads that
        /// capacity to know how many items to add.
        /// </summary>
        private void CreateListSet<T>() where T : Il2CppObjectBase
        {
            var c = br.ReadInt32();
            for (int i = 0; i < c; i++)
            {
                m[mIndex++] = new Il2CppSystem.Collections.Generic.List<T>(br.ReadInt32());
            }
        }
        /// <summary>
        /// Allocates Il2Cpp dictionaries with the stored initial capacity, one slot each; entries
        /// are added by LinkDictionary or LinkModelDictionary.
        /// </summary>
        private void CreateDictionarySet<K, T>()
        {
            var c = br.ReadInt32();
            for (int i = 0; i < c; i++)
            {
                m[mIndex++] = new Dictionary<K, T>(br.ReadInt32());
            }
        }
        /// <summary>
        /// Allocates SerializableDictionary containers with the stored initial capacity, one slot
        /// each; entries are added by the serializable dictionary link methods.
        /// </summary>
        private void CreateSerializableDictionarySet<K, T>()
        {
            var c = br.ReadInt32();
            for (int i = 0; i < c; i++)
            {
                m[mIndex++] = new SerializableDictionary<K, T>(br.ReadInt32());
            }
        }

        /// <summary>
        /// Creates a batch of objects of type T without running any constructor. The stream
        /// supplies only the batch size, and each object takes the next slot.
        /// </summary>
        private void Create_Records<T>() where T : Il2CppObjectBase
        {
            int count = br.ReadInt32();
            Il2CppSystem.Type type = Il2CppType.Of<T>();
            for (int i = 0; i < count; i++)
            {
                m[mIndex++] = FormatterServices.GetUninitializedObject(type).Cast<T>();
            }
        }
        /// <summary>
        /// Creates the stored number of T instances without running constructors, so every field
        /// keeps its default until the matching Set pass writes it. The instances occupy a
        /// contiguous run of slots, and the stream later gives that run's first slot and count to
        /// the Set call for this type.
        /// </summary>
        private void Create_Model_Records<T>() where T : Il2CppAssets.Scripts.Models.Model
        {
            int count = br.ReadInt32();
            Il2CppSystem.Type type = Il2CppType.Of<T>();
            for (int i = 0; i < count; i++)
            {
                // Cast wraps the raw Il2Cpp object in the managed T wrapper; the casts from the
                // table in the Set and Link passes depend on finding that wrapper type.
                m[mIndex++] = FormatterServices.GetUninitializedObject(type).Cast<T>();
            }
        }

        /// <summary>
        /// Entity fields are read for the whole range only after Set_v_Model_Fields has read the
        /// Model fields of every object in it, so the stream holds the complete base block for all
        /// objects before any entity block. Example: start 10 and count 2 read the Model fields of
        /// slots 10 and 11, then the entity fields of 10 and 11.
        /// </summary>
        private void Set_v_EntityModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                EntityModel @object = (EntityModel)m[i + start];
                // Nullable strings use a flag first: true stores null and reads no string, false
                // reads the string that follows.
                @object.baseId = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                // Display has no null flag; a string is always read and turned into a prefab
                // reference through ModContent.
                @object.display = ModContent.CreatePrefabReference(br.ReadString());
                // The behaviors array may still be empty at this point; LinkArray fills the same
                // array object later, so the reference stored here stays valid.
                @object.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
                @object.radius = br.ReadSingle();
            }
        }
        /// <summary>
        /// Base of every Set chain, and therefore the first block read for each batch. Per object
        /// it reads the runtime type index, the tower flag, the slot of the child dependants list
        /// and the nullable name, in that order.
        /// </summary>
        private void Set_v_Model_Fields(int start, int count)
        {
            for (int i = 0; i < count; i++)
            {
                Il2CppAssets.Scripts.Models.Model @object = (Il2CppAssets.Scripts.Models.Model)m[i + start];
                @object.runtimeTypeIndex = br.ReadInt32();
                @object.isTower = br.ReadBoolean();
                // An index of 0 leaves childDependants null; any other slot must hold a Model list
                // from CreateListSet, or this cast throws.
                @object.childDependants = (Il2CppSystem.Collections.Generic.List<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
                // Names are interned, so models that carry the same name share one string instance
                // instead of one copy each.
                @object._name = !br.ReadBoolean()
                        ? string.Intern(br.ReadString())
                        : null;
            }
        }

        /// <summary>
        /// Reads the tower fields after the Model and Entity blocks, in one fixed order. Adding,
        /// removing or reordering any single read shifts every later value in the stream and
        /// corrupts all following objects, so the order must follow the file exactly.
        /// </summary>
        private void Set_v_TowerModel_Fields(int start, int count)
        {
            Set_v_EntityModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TowerModel @object = (TowerModel)m[i + start];
                @object.cost = br.ReadSingle();
                @object.range = br.ReadSingle();
                @object.ignoreBlockers = br.ReadBoolean();
                @object.isGlobalRange = br.ReadBoolean();
                @object.tier = br.ReadInt32();
                // Tiers resolves to an int array that Read_a_Int32_Array already filled at
                // creation time.
                @object.tiers = (Il2CppStructArray<int>)m[br.ReadInt32()];
                // Enum values are stored as ints and cast without a range check.
                @object.towerSet = (TowerSet)br.ReadInt32();
                @object.towerTheme = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                // Every asset reference is rebuilt from its stored string through ModContent.
                // These reads carry no null flag, so a string is always present for each one.
                @object.icon = ModContent.CreateSpriteReference(br.ReadString());
                @object.icon3D = ModContent.CreatePrefabReference(br.ReadString());
                @object.portrait = ModContent.CreateSpriteReference(br.ReadString());
                @object.instaIcon = ModContent.CreateSpriteReference(br.ReadString());
                // The slot holds a managed AreaType[], so it is cast to that type first and then
                // converted to the Il2Cpp struct array the field expects; a direct cast to the
                // struct array would fail.
                @object.areaTypes = (Il2CppStructArray<AreaType>)(AreaType[])m[br.ReadInt32()];
                // The mods array is filled later by LinkArray<ApplyModModel>; only the reference
                // is stored here.
                @object.mods = (Il2CppReferenceArray<ApplyModModel>)m[br.ReadInt32()];
                @object.ignoreTowerForSelection = br.ReadBoolean();
                // Only the reference is stored here; the footprint's own fields are written by the
                // circle footprint pass that runs next, on the same object.
                @object.footprint = (FootprintModel)m[br.ReadInt32()];
                @object.dontDisplayUpgrades = br.ReadBoolean();
                @object.emoteSpriteSmall = ModContent.CreateSpriteReference(br.ReadString());
                @object.emoteSpriteLarge = ModContent.CreateSpriteReference(br.ReadString());
                @object.doesntRotate = br.ReadBoolean();
                @object.hideInfoButton = br.ReadBoolean();
                @object.bonusSelectionRadius = br.ReadSingle();
                // Filled later by LinkArray<UpgradePathModel>, after the upgrade path objects have
                // their tower and upgrade names.
                @object.upgrades = (Il2CppReferenceArray<UpgradePathModel>)m[br.ReadInt32()];
                // AppliedUpgrades resolves to a string array that Read_a_String_Array already
                // filled.
                @object.appliedUpgrades = (Il2CppStringArray)m[br.ReadInt32()];
                @object.targetTypes = (Il2CppReferenceArray<TargetType>)m[br.ReadInt32()];
                // A single upgrade path object rather than an array; a stored index of 0 leaves
                // the tower with no paragon upgrade.
                @object.paragonUpgrade = (UpgradePathModel)m[br.ReadInt32()];
                @object.isSubTower = br.ReadBoolean();
                @object.isBakable = br.ReadBoolean();
                @object.powerName = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.showPowerTowerBuffs = br.ReadBoolean();
                @object.animationSpeed = br.ReadSingle();
                @object.towerSelectionMenuThemeId = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.secondarySelectionMenu = ModContent.CreatePrefabReference(br.ReadString());
                @object.ignoreCoopAreas = br.ReadBoolean();
                @object.ignoreAreaChanges = br.ReadBoolean();
                @object.canAlwaysBeSold = br.ReadBoolean();
                @object.blockSelling = br.ReadBoolean();
                @object.isParagon = br.ReadBoolean();
                @object.ignoreMaxSellPercent = br.ReadBoolean();
                @object.isStunned = br.ReadBoolean();
                @object.ignoreStun = br.ReadBoolean();
                @object.isPrimedForRedeploy = br.ReadBoolean();
                @object.geraldoItemName = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.sellbackModifierAdd = br.ReadSingle();
                @object.skinName = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.dontAddMutatorsFromParent = br.ReadBoolean();
                @object.showBuffs = br.ReadBoolean();
                @object.destroyTowerOnRedistribution = br.ReadBoolean();
                @object.displayScale = br.ReadSingle();
                @object.useAirUnitHeight = br.ReadBoolean();
                @object.isTransformedTower = br.ReadBoolean();
                @object.cantBeStunned = br.ReadBoolean();
                @object.cantBeFrozen = br.ReadBoolean();
                // Last value of each tower's block; the next bytes belong to the following tower
                // in the range or, after the final one, to the circle footprint pass.
                @object.frontierId = br.ReadInt32();
            }
        }

        /// <summary>
        /// Reached here only through the circle footprint chain. After the shared base blocks it
        /// reads three placement flags per object.
        /// </summary>
        private void Set_v_FootprintModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                FootprintModel @object = (FootprintModel)m[i + start];
                @object.doesntBlockTowerPlacement = br.ReadBoolean();
                @object.ignoresPlacementCheck = br.ReadBoolean();
                @object.ignoresTowerOverlap = br.ReadBoolean();
            }
        }
        /// <summary>
        /// Reads no bytes of its own: the loop only casts each slot, so a slot of the wrong type
        /// throws InvalidCastException, and the stream advances only by the Model block from the
        /// base chain.
        /// </summary>
        private void Set_v_TowerBehaviorModel_Fields(int start, int count)
        {
            Set_v_EntityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TowerBehaviorModel @object = (TowerBehaviorModel)m[i + start];
            }
        }
        /// <summary>
        /// Like TowerBehaviorModel it reads nothing itself; its whole contribution to the stream is
        /// the Model block read by its base.
        /// </summary>
        private void Set_v_EntityBehaviorModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                Il2CppAssets.Scripts.Models.EntityBehaviorModel @object = (Il2CppAssets.Scripts.Models.EntityBehaviorModel)m[i + start];
            }
        }
        /// <summary>
        /// The chain runs Model, entity behavior, tower behavior, footprint, then circle, so for
        /// each batch the radius block comes last, one float per object.
        /// </summary>
        private void Set_v_CircleFootprintModel_Fields(int start, int count)
        {
            Set_v_FootprintModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                CircleFootprintModel @object = (CircleFootprintModel)m[i + start];
                @object.radius = br.ReadSingle();
            }
        }

        /// <summary>
        /// Reads two nullable strings per path after the Model block: the tower name, then the
        /// upgrade name. They stay strings and are not resolved to objects here.
        /// </summary>
        private void Set_v_UpgradePathModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                UpgradePathModel @object = (UpgradePathModel)m[i + start];
                @object.tower = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.upgrade = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
            }
        }

        /// <summary>
        /// After the tower behavior chain, reads one nullable power id per object.
        /// </summary>
        private void Set_v_PowerProTowerModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                PowerProTowerModel @object = (PowerProTowerModel)m[i + start];
                @object.powerId = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
            }
        }

        /// <summary>
        /// Stores only a reference to an effect object by slot; that EffectModel gets its own
        /// fields from Set_v_EffectModel_Fields in a later pass.
        /// </summary>
        private void Set_v_CreateEffectOnSellModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                CreateEffectOnSellModel @object = (CreateEffectOnSellModel)m[i + start];
                @object.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)m[br.ReadInt32()];
            }
        }

        /// <summary>
        /// EffectModel derives straight from Model here, so its block follows only the Model block.
        /// Per object it reads one asset string, two floats, an int enum and six flags, in this
        /// exact sequence.
        /// </summary>
        private void Set_v_EffectModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                Il2CppAssets.Scripts.Models.Effects.EffectModel @object = (Il2CppAssets.Scripts.Models.Effects.EffectModel)m[i + start];
                @object.assetId = ModContent.CreatePrefabReference(br.ReadString());
                @object.scale = br.ReadSingle();
                @object.lifespan = br.ReadSingle();
                // Fullscreen is stored as an int and cast directly to the enum.
                @object.fullscreen = (Fullscreen)br.ReadInt32();
                @object.useCenterPosition = br.ReadBoolean();
                @object.useTransformPosition = br.ReadBoolean();
                @object.useTransfromRotation = br.ReadBoolean();
                @object.destroyOnTransformDestroy = br.ReadBoolean();
                @object.alwaysUseAge = br.ReadBoolean();
                @object.useRoundTime = br.ReadBoolean();
            }
        }

        /// <summary>
        /// Reads one effect slot and one air-unit flag per object after the tower behavior chain.
        /// </summary>
        private void Set_v_CreateEffectOnPlaceModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                CreateEffectOnPlaceModel @object = (CreateEffectOnPlaceModel)m[i + start];
                @object.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)m[br.ReadInt32()];
                @object.createOnAirUnit = br.ReadBoolean();
            }
        }

        /// <summary>
        /// Reads two ints per object, the place animation then the upgrade animation.
        /// </summary>
        private void Set_v_PlayAnimationIndexModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                PlayAnimationIndexModel @object = (PlayAnimationIndexModel)m[i + start];
                @object.placeAnimation = br.ReadInt32();
                @object.upgradeAnimation = br.ReadInt32();
            }
        }

        /// <summary>
        /// Per object, reads twelve sound slots, then six nullable strings in type and skin pairs
        /// for three towers, then one float delay. A slot of 0 leaves that sound unset.
        /// </summary>
        private void Set_v_CreateSoundOnTowerPlaceModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                CreateSoundOnTowerPlaceModel @object = (CreateSoundOnTowerPlaceModel)m[i + start];
                @object.sound1 = (SoundModel)m[br.ReadInt32()];
                @object.sound2 = (SoundModel)m[br.ReadInt32()];
                @object.waterSound1 = (SoundModel)m[br.ReadInt32()];
                @object.waterSound2 = (SoundModel)m[br.ReadInt32()];
                @object.heroSound1 = (SoundModel)m[br.ReadInt32()];
                @object.heroSound2 = (SoundModel)m[br.ReadInt32()];
                @object.reactSound1 = (SoundModel)m[br.ReadInt32()];
                @object.reactSoundAlt1 = (SoundModel)m[br.ReadInt32()];
                @object.reactSound2 = (SoundModel)m[br.ReadInt32()];
                @object.reactSoundAlt2 = (SoundModel)m[br.ReadInt32()];
                @object.reactSound3 = (SoundModel)m[br.ReadInt32()];
                @object.reactSoundAlt3 = (SoundModel)m[br.ReadInt32()];
                // The three type and skin pairs alternate in the stream: type1, skin1, type2,
                // skin2, type3, skin3.
                @object.towerType1 = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.towerSkin1 = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.towerType2 = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.towerSkin2 = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.towerType3 = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.towerSkin3 = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.reactDelay = br.ReadSingle();
            }
        }

        /// <summary>
        /// Reads one string per sound after the Model block and turns it into an audio clip
        /// reference through ModContent.
        /// </summary>
        private void Set_v_SoundModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                SoundModel @object = (SoundModel)m[i + start];
                @object.assetId = ModContent.CreateAudioClipReference(br.ReadString());
            }
        }

        /// <summary>
        /// Reads one sound slot per object; a slot of 0 leaves the sound unset.
        /// </summary>
        private void Set_v_CreateSoundOnSellModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                CreateSoundOnSellModel @object = (CreateSoundOnSellModel)m[i + start];
                @object.sound = (SoundModel)m[br.ReadInt32()];
            }
        }

        /// <summary>
        /// Reads nine sound slots per object, in the order sound, then sound1 through sound8.
        /// </summary>
        private void Set_v_CreateSoundOnUpgradeModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                CreateSoundOnUpgradeModel @object = (CreateSoundOnUpgradeModel)m[i + start];
                @object.sound = (SoundModel)m[br.ReadInt32()];
                @object.sound1 = (SoundModel)m[br.ReadInt32()];
                @object.sound2 = (SoundModel)m[br.ReadInt32()];
                @object.sound3 = (SoundModel)m[br.ReadInt32()];
                @object.sound4 = (SoundModel)m[br.ReadInt32()];
                @object.sound5 = (SoundModel)m[br.ReadInt32()];
                @object.sound6 = (SoundModel)m[br.ReadInt32()];
                @object.sound7 = (SoundModel)m[br.ReadInt32()];
                @object.sound8 = (SoundModel)m[br.ReadInt32()];
            }
        }

        /// <summary>
        /// Reads one effect slot and one air-unit flag per object, the same layout as the place
        /// effect.
        /// </summary>
        private void Set_v_CreateEffectOnUpgradeModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                CreateEffectOnUpgradeModel @object = (CreateEffectOnUpgradeModel)m[i + start];
                @object.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)m[br.ReadInt32()];
                @object.createOnAirUnit = br.ReadBoolean();
            }
        }

        /// <summary>
        /// The tower field points to another TowerModel in the same table, so a nested tower is
        /// resolved by slot like any other object and does not need a separate load.
        /// </summary>
        private void Set_v_TechAmbushBotSpawnerModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TechAmbushBotSpawnerModel @object = (TechAmbushBotSpawnerModel)m[i + start];
                @object.tower = (TowerModel)m[br.ReadInt32()];
                @object.withinTowerRange = br.ReadBoolean();
                @object.targetDisplay = ModContent.CreatePrefabReference(br.ReadString());
                @object.targetDisplayInvalid = ModContent.CreatePrefabReference(br.ReadString());
                // Cooldown as a float, followed by the tower limit as an int.
                @object.spawnCooldown = br.ReadSingle();
                @object.towerLimit = br.ReadInt32();
            }
        }

        /// <summary>
        /// No fields of its own; only the tower behavior chain's Model block is read for these
        /// objects.
        /// </summary>
        private void Set_v_SavedSubTowerModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                SavedSubTowerModel @object = (SavedSubTowerModel)m[i + start];
            }
        }

        /// <summary>
        /// No fields of its own; only the Model block from the base chain is read.
        /// </summary>
        private void Set_v_IgnoreAllMutatorsTowerModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                IgnoreAllMutatorsTowerModel @object = (IgnoreAllMutatorsTowerModel)m[i + start];
            }
        }

        /// <summary>
        /// After the behavior chain, reads the directly assignable ability fields and then three
        /// floats written through Il2Cpp reflection. The field lookups run once per call, before
        /// the loop, and the three reflected floats are the last values of every ability's block,
        /// in the order cooldownSpeedScale, animationOffset, cooldown.
        /// </summary>
        private void Set_v_AbilityModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            var type = Il2CppType.Of<AbilityModel>();
            var cooldownSpeedScaleField = type.GetField("cooldownSpeedScale", bindFlags);
            var animationOffsetField = type.GetField("animationOffset", bindFlags);
            var cooldownField = type.GetField("cooldown", bindFlags);
            for (int i = 0; i < count; i++)
            {
                AbilityModel @object = (AbilityModel)m[i + start];
                @object.modelName = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.displayName = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.description = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                @object.icon = ModContent.CreateSpriteReference(br.ReadString());
                // The ability's behaviors resolve to a Model array filled later by
                // LinkArray<Model>.
                @object.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
                @object.activateOnPreLeak = br.ReadBoolean();
                @object.activateOnLeak = br.ReadBoolean();
                @object.addedViaUpgrade = !br.ReadBoolean()
                        ? br.ReadString()
                        : null;
                // Counts and limits are stored as 32-bit ints, mixed in between the flags in the
                // order shown.
                @object.livesCost = br.ReadInt32();
                @object.maxActivationsPerRound = br.ReadInt32();
                @object.maxActivationsPerGame = br.ReadInt32();
                @object.animation = br.ReadInt32();
                @object.enabled = br.ReadBoolean();
                @object.canActivateBetweenRounds = br.ReadBoolean();
                @object.resetCooldownOnTierUpgrade = br.ReadBoolean();
                @object.activateOnLivesLost = br.ReadBoolean();
                @object.sharedCooldown = br.ReadBoolean();
                @object.dontShowStacked = br.ReadBoolean();
                @object.animateOnMainAttackDisplay = br.ReadBoolean();
                @object.additionalCharges = br.ReadInt32();
                @object.hideAbilityIfInCooldown = br.ReadBoolean();
                @object.startOffCooldown = br.ReadBoolean();
                @object.alwaysSetAnimationState = br.ReadBoolean();
                @object.rechargeMonkeyMoneyCost = br.ReadInt32();
                @object.activateOnRoundEnd = br.ReadBoolean();
                @object.restrictAbilityAfterMaxRoundTimer = br.ReadBoolean();
                @object.isHidden = br.ReadBoolean();
                // ToIl2Cpp turns the float into the Il2Cpp object form that SetValue takes. The
                // three SetValue calls must keep this order, since each consumes the next float.
                cooldownSpeedScaleField.SetValue(@object, br.ReadSingle().ToIl2Cpp());
                animationOffsetField.SetValue(@object, br.ReadSingle().ToIl2Cpp());
                cooldownField.SetValue(@object, br.ReadSingle().ToIl2Cpp());
            }
        }

        /// <summary>
        /// No bytes of its own; as the base of every ability behavior chain, each such batch starts
        /// with only the Model block.
        /// </summary>
        private void Set_v_AbilityBehaviorModel_Fields(int start, int count)
        {
            Set_v_EntityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                AbilityBehaviorModel @object = (AbilityBehaviorModel)m[i + start];
            }
        }

        /// <summary>
        /// Reads one display prefab reference and one radius float per object.
        /// </summary>
        private void Set_v_AmbushTechModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                AmbushTechModel @object = (AmbushTechModel)m[i + start];
                @object.displayPath = ModContent.CreatePrefabReference(br.ReadString());
                @object.radius = br.ReadSingle();
            }
        }

        /// <summary>
        /// Reads three sound slots per object: sound, heroSound, then heroSound2.
        /// </summary>
        private void Set_v_CreateSoundOnAbilityModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                CreateSoundOnAbilityModel @object = (CreateSoundOnAbilityModel)m[i + start];
                @object.sound = (SoundModel)m[br.ReadInt32()];
                @object.heroSound = (SoundModel)m[br.ReadInt32()];
                @object.heroSound2 = (SoundModel)m[br.ReadInt32()];
            }
        }

        /// <summary>
        /// DisplayModel derives directly from Model here, so its block follows only the Model
        /// block.
        /// </summary>
        private void Set_v_DisplayModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                DisplayModel @object = (DisplayModel)m[i + start];
                @object.display = ModContent.CreatePrefabReference(br.ReadString());
                @object.layer = br.ReadInt32();
                // Arguments are evaluated left to right, so the three floats are read as x, y,
                // then z.
                @object.positionOffset = new Il2CppAssets.Scripts.Simulation.SMath.Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                @object.scale = br.ReadSingle();
                @object.ignoreRotation = br.ReadBoolean();
                // AnimationChanges is resolved by slot; a stored index of 0 leaves it null.
                @object.animationChanges = (Il2CppSystem.Collections.Generic.List<Il2CppAssets.Scripts.Models.GenericBehaviors.AnimationChange>)m[br.ReadInt32()];
                @object.delayedReveal = br.ReadSingle();
                // Category takes 16 bits in the stream, unlike the other enums in this loader
                // which take 32.
                @object.category = (DisplayCategory)br.ReadUInt16();
                @object.isAnimationPaused = br.ReadBoolean();
                @object.lockDisplayDelayModification = br.ReadBoolean();
            }
        }

        /// <summary>
        /// Mixes prefab and audio clip references rebuilt from strings with two effect references
        /// resolved by slot; the three animation states are plain ints and the link limit is an
        /// int.
        /// </summary>
        private void Set_v_TechBotLinkModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TechBotLinkModel @object = (TechBotLinkModel)m[i + start];
                @object.selectionObjectPath = ModContent.CreatePrefabReference(br.ReadString());
                @object.isSelectableGameObject = ModContent.CreatePrefabReference(br.ReadString());
                @object.activateSound = ModContent.CreateAudioClipReference(br.ReadString());
                @object.confirmSound = ModContent.CreateAudioClipReference(br.ReadString());
                // Slot of the effect shown on an activated tower; the travel effect is resolved
                // the same way a few reads later.
                @object.activatedTowerAbilityEffectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)m[br.ReadInt32()];
                @object.lineDisplayPath = ModContent.CreatePrefabReference(br.ReadString());
                @object.lineDotOffset = br.ReadSingle();
                @object.lineDotSpacing = br.ReadSingle();
                @object.activateAnimationState = br.ReadInt32();
                @object.linkAnimationState = br.ReadInt32();
                @object.idleAnimationState = br.ReadInt32();
                @object.travelEffectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)m[br.ReadInt32()];
                @object.travelEffectSpeed = br.ReadSingle();
                @object.ambushTechActive = br.ReadBoolean();
                @object.linkedTowerMax = br.ReadInt32();
                @object.zoneActive = br.ReadBoolean();
                @object.activateInRadius = br.ReadBoolean();
            }
        }

        /// <summary>
        /// Reads one effect slot followed by five flags per object.
        /// </summary>
        private void Set_v_CreateEffectOnAbilityModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                CreateEffectOnAbilityModel @object = (CreateEffectOnAbilityModel)m[i + start];
                @object.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)m[br.ReadInt32()];
                @object.randomRotation = br.ReadBoolean();
                @object.centerEffect = br.ReadBoolean();
                @object.destroyOnEnd = br.ReadBoolean();
                @object.useAttackTransform = br.ReadBoolean();
                @object.canSave = br.ReadBoolean();
            }
        }

        /// <summary>
        /// No fields of its own; these objects receive only the Model block.
        /// </summary>
        private void Set_v_TechBotUnlinkModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TechBotUnlinkModel @object = (TechBotUnlinkModel)m[i + start];
            }
        }

        /// <summary>
        /// Weapons and behaviors resolve to arrays filled later by LinkArray&lt;WeaponModel&gt; and
        /// LinkArray&lt;Model&gt;. The target provider is resolved by slot to one of the target
        /// supplier objects in this table.
        /// </summary>
        private void Set_v_AttackModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                AttackModel @object = (AttackModel)m[i + start];
                @object.weapons = (Il2CppReferenceArray<WeaponModel>)m[br.ReadInt32()];
                @object.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
                @object.range = br.ReadSingle();
                // The cast to the base TargetSupplierModel accepts either the ambush points or the
                // no-ambush settings object from the table.
                @object.targetProvider = (TargetSupplierModel)m[br.ReadInt32()];
                @object.offsetX = br.ReadSingle();
                @object.offsetY = br.ReadSingle();
                @object.offsetZ = br.ReadSingle();
                @object.attackThroughWalls = br.ReadBoolean();
                @object.fireWithoutTarget = br.ReadBoolean();
                @object.framesBeforeRetarget = br.ReadInt32();
                @object.addsToSharedGrid = br.ReadBoolean();
                @object.sharedGridRange = br.ReadSingle();
                @object.drawRangeCircle = br.ReadBoolean();
                @object.disableOnCreate = br.ReadBoolean();
                @object.fixedRange = br.ReadBoolean();
            }
        }

        /// <summary>
        /// Reached through AttackBehaviorModel, so after the Model block it adds one flag per
        /// object, read before any subtype fields.
        /// </summary>
        private void Set_v_TargetSupplierModel_Fields(int start, int count)
        {
            Set_v_AttackBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TargetSupplierModel @object = (TargetSupplierModel)m[i + start];
                @object.isOnSubTower = br.ReadBoolean();
            }
        }

        /// <summary>
        /// No bytes of its own; it passes through to the entity behavior chain and so to the Model
        /// block.
        /// </summary>
        private void Set_v_AttackBehaviorModel_Fields(int start, int count)
        {
            Set_v_EntityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                AttackBehaviorModel @object = (AttackBehaviorModel)m[i + start];
            }
        }

        /// <summary>
        /// Per object the block is isSelectable, four distances, two dot values, two display
        /// references, then lineDelay last through reflection. The squared distances are read as
        /// stored values, not computed from the plain ones.
        /// </summary>
        private void Set_v_AmbushPointsSettingModel_Fields(int start, int count)
        {
            Set_v_TargetSupplierModel_Fields(start, count);
            var type = Il2CppType.Of<AmbushPointsSettingModel>();
            var lineDelayField = type.GetField("lineDelay", bindFlags);
            for (int i = 0; i < count; i++)
            {
                AmbushPointsSettingModel @object = (AmbushPointsSettingModel)m[i + start];
                @object.isSelectable = br.ReadBoolean();
                @object.pointSwitchDistance = br.ReadSingle();
                @object.pointSwitchDistanceSquared = br.ReadSingle();
                @object.minimumPointDistance = br.ReadSingle();
                @object.minimumPointDistanceSquared = br.ReadSingle();
                @object.dotSpacing = br.ReadSingle();
                @object.dotOffset = br.ReadSingle();
                @object.display = ModContent.CreatePrefabReference(br.ReadString());
                @object.lineDisplay = ModContent.CreatePrefabReference(br.ReadString());
                // LineDelay is the final float of each object's block; ToIl2Cpp turns it into the
                // form SetValue takes.
                lineDelayField.SetValue(@object, br.ReadSingle().ToIl2Cpp());
            }
        }

        /// <summary>
        /// After the target supplier chain, reads one isSelectable flag per object.
        /// </summary>
        private void Set_v_NoAmbushSettingModel_Fields(int start, int count)
        {
            Set_v_TargetSupplierModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                NoAmbushSettingModel @object = (NoAmbushSettingModel)m[i + start];
                @object.isSelectable = br.ReadBoolean();
            }
        }

        /// <summary>
        /// Reads a uniqueness flag, a cooldown speed scale float, a mutator priority int and a
        /// display prefab reference per object.
        /// </summary>
        private void Set_v_TechLinkCooldownScaleModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TechLinkCooldownScaleModel @object = (TechLinkCooldownScaleModel)m[i + start];
                @object.isUnique = br.ReadBoolean();
                @object.abilityCooldownSpeedScale = br.ReadSingle();
                @object.mutatorPriority = br.ReadInt32();
                @object.displayPath = ModContent.CreatePrefabReference(br.ReadString());
            }
        }

        /// <summary>
        /// Reads four floats per object: timer, chance, amount, then the skip percent.
        /// </summary>
        private void Set_v_TechLinkActivateRadiusModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TechLinkActivateRadiusModel @object = (TechLinkActivateRadiusModel)m[i + start];
                @object.cooldownReductionTimer = br.ReadSingle();
                @object.cooldownReductionChance = br.ReadSingle();
                @object.cooldownReductionAmount = br.ReadSingle();
                @object.towersSkipCooldownPercent = br.ReadSingle();
            }
        }

        /// <summary>
        /// No fields of its own; these objects get only the Model block.
        /// </summary>
        private void Set_v_TechBotTriggerToggleModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TechBotTriggerToggleModel @object = (TechBotTriggerToggleModel)m[i + start];
            }
        }

        /// <summary>
        /// No fields of its own; only the ability behavior chain's Model block is read.
        /// </summary>
        private void Set_v_ActivateTechBotModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                ActivateTechBotModel @object = (ActivateTechBotModel)m[i + start];
            }
        }

        /// <summary>
        /// Same layout as the cooldown scale model: flag, float modifier, int priority, then a
        /// display prefab reference.
        /// </summary>
        private void Set_v_TechLinkAbilityProjectileDamageModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TechLinkAbilityProjectileDamageModel @object = (TechLinkAbilityProjectileDamageModel)m[i + start];
                @object.isUnique = br.ReadBoolean();
                @object.abilityDamageModifier = br.ReadSingle();
                @object.mutatorPriority = br.ReadInt32();
                @object.displayPath = ModContent.CreatePrefabReference(br.ReadString());
            }
        }

        /// <summary>
        /// Reads a uniqueness flag and a display prefab reference per object.
        /// </summary>
        private void Set_v_TechLinkTriggerUnlinkedAbilityModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TechLinkTriggerUnlinkedAbilityModel @object = (TechLinkTriggerUnlinkedAbilityModel)m[i + start];
                @object.isUnique = br.ReadBoolean();
                @object.displayPath = ModContent.CreatePrefabReference(br.ReadString());
            }
        }

        /// <summary>
        /// Same layout as the projectile damage model: flag, float modifier, int priority, then a
        /// display prefab reference.
        /// </summary>
        private void Set_v_TechLinkActivateTowerDamageModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; i++)
            {
                TechLinkActivateTowerDamageModel @object = (TechLinkActivateTowerDamageModel)m[i + start];
                @object.isUnique = br.ReadBoolean();
                @object.abilityDamageModifier = br.ReadSingle();
                @object.mutatorPriority = br.ReadInt32();
                @object.displayPath = ModContent.CreatePrefabReference(br.ReadString());
            }
        }

        /// <summary>
        /// Runs the passes in the only order that works: slots are handed out in creation order,
        /// the Set passes need every object to exist before they can resolve indices, and the Link
        /// passes come last so each container is filled after all of its elements exist. Returns
        /// the tower in the final stored slot.
        /// </summary>
        protected override TowerModel Load(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Exposes the reader to every helper through the field for the length of this
                    // using block.
                    br = reader;
                    // The header gives the table size, which must cover slot 0 plus every object
                    // and container created below, or a creation step throws
                    // IndexOutOfRangeException.
                    int object_count = br.ReadInt32();
                    m = new object[object_count];
                    // Creation order fixes slot numbers. Example: if this first batch holds 2
                    // AreaType arrays they take slots 1 and 2, and the first Model array created
                    // next takes slot 3.
                    Read_a_AreaType_Array();
                    // Reference arrays and lists are only sized here; their elements are filled by
                    // the Link calls at the end.
                    CreateArraySet<Il2CppAssets.Scripts.Models.Model>();
                    Read_a_Int32_Array();
                    CreateArraySet<ApplyModModel>();
                    CreateArraySet<UpgradePathModel>();
                    Read_a_String_Array();
                    Read_a_TargetType_Array();
                    CreateArraySet<WeaponModel>();
                    CreateListSet<Il2CppAssets.Scripts.Models.Model>();
                    // Model batches follow the containers in this type order, each batch taking a
                    // contiguous run of slots that its Set call later receives as start and count.
                    Create_Model_Records<TowerModel>();
                    Create_Model_Records<CircleFootprintModel>();
                    Create_Model_Records<UpgradePathModel>();
                    Create_Model_Records<PowerProTowerModel>();
                    Create_Model_Records<CreateEffectOnSellModel>();
                    Create_Model_Records<Il2CppAssets.Scripts.Models.Effects.EffectModel>();
                    Create_Model_Records<CreateEffectOnPlaceModel>();
                    Create_Model_Records<PlayAnimationIndexModel>();
                    Create_Model_Records<CreateSoundOnTowerPlaceModel>();
                    Create_Model_Records<SoundModel>();
                    Create_Model_Records<CreateSoundOnSellModel>();
                    Create_Model_Records<CreateSoundOnUpgradeModel>();
                    Create_Model_Records<CreateEffectOnUpgradeModel>();
                    Create_Model_Records<TechAmbushBotSpawnerModel>();
                    Create_Model_Records<SavedSubTowerModel>();
                    Create_Model_Records<IgnoreAllMutatorsTowerModel>();
                    Create_Model_Records<AbilityModel>();
                    Create_Model_Records<AmbushTechModel>();
                    Create_Model_Records<CreateSoundOnAbilityModel>();
                    Create_Model_Records<DisplayModel>();
                    Create_Model_Records<TechBotLinkModel>();
                    Create_Model_Records<CreateEffectOnAbilityModel>();
                    Create_Model_Records<TechBotUnlinkModel>();
                    Create_Model_Records<AttackModel>();
                    Create_Model_Records<AmbushPointsSettingModel>();
                    Create_Model_Records<NoAmbushSettingModel>();
                    Create_Model_Records<TechLinkCooldownScaleModel>();
                    Create_Model_Records<TechLinkActivateRadiusModel>();
                    Create_Model_Records<TechBotTriggerToggleModel>();
                    Create_Model_Records<ActivateTechBotModel>();
                    Create_Model_Records<TechLinkAbilityProjectileDamageModel>();
                    Create_Model_Records<TechLinkTriggerUnlinkedAbilityModel>();
                    Create_Model_Records<TechLinkActivateTowerDamageModel>();
                    // Each Set call reads its start slot and then its count, because C# evaluates
                    // arguments left to right. The Set calls follow the same type order as the
                    // creation batches.
                    Set_v_TowerModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_CircleFootprintModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_UpgradePathModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_PowerProTowerModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_CreateEffectOnSellModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_EffectModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_CreateEffectOnPlaceModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_PlayAnimationIndexModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_CreateSoundOnTowerPlaceModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_SoundModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_CreateSoundOnSellModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_CreateSoundOnUpgradeModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_CreateEffectOnUpgradeModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_TechAmbushBotSpawnerModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_SavedSubTowerModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_IgnoreAllMutatorsTowerModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_AbilityModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_AmbushTechModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_CreateSoundOnAbilityModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_DisplayModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_TechBotLinkModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_CreateEffectOnAbilityModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_TechBotUnlinkModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_AttackModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_AmbushPointsSettingModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_NoAmbushSettingModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_TechLinkCooldownScaleModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_TechLinkActivateRadiusModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_TechBotTriggerToggleModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_ActivateTechBotModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_TechLinkAbilityProjectileDamageModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_TechLinkTriggerUnlinkedAbilityModel_Fields(br.ReadInt32(), br.ReadInt32());
                    Set_v_TechLinkActivateTowerDamageModel_Fields(br.ReadInt32(), br.ReadInt32());
                    // Containers are filled only now, after every object exists and has its
                    // fields; the type arguments must match the CreateArraySet and CreateListSet
                    // calls above, in the same order.
                    LinkArray<Il2CppAssets.Scripts.Models.Model>();
                    LinkArray<ApplyModModel>();
                    LinkArray<UpgradePathModel>();
                    LinkArray<WeaponModel>();
                    LinkList<Il2CppAssets.Scripts.Models.Model>();
                    // Slot of the root tower, the last value in the stream.
                    int return_index = br.ReadInt32();
                    // Checks that the stream was consumed exactly; bytes left over or a short read
                    // means this call sequence and the file layout disagree.
                    UnityEngine.Debug.Assert(br.BaseStream.Position == br.BaseStream.Length);
                    // The cast to TowerModel throws if the final slot holds any other type, and a
                    // stored index of 0 would return null.
                    return (TowerModel)m[return_index];
                }
            }
        }
    }
}
