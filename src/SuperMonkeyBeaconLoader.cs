/*
 * Rebuilds a TowerModel graph from a flat binary stream in three passes over one shared object
 * table, the object[] that Load assigns to m. The first pass allocates every object and gives each
 * the next slot counted by mIndex. Reference arrays and lists get only their sizes, plain value
 * arrays are filled on the spot, and model records are created without running constructors. The
 * second pass makes one Set_v_*_Fields call per concrete type; each call reads a start slot and a
 * count, then fills fields, with every object reference stored as an int slot index into the
 * table. The third pass fills the elements of reference arrays and lists, and the final int names
 * the slot of the tower that is returned. Every call must consume the stream in exactly the order
 * it was written, or all later reads are misaligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BTD_Mod_Helper.Api;
using BTD_Mod_Helper.Extensions;
using Il2CppSystem.Reflection;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.InteropTypes;

namespace UltimateCrosspathing.Loaders
{
    /// <summary>
    /// The only override with real logic is Load. Every helper reads from the shared br field and
    /// writes into the table held in m, so the helpers only work while Load has the reader open.
    /// </summary>
    public class SuperMonkeyBeaconLoader : ModByteLoader<Il2CppAssets.Scripts.Models.Towers.TowerModel>
    {
        /// <summary>
        /// Set at the start of Load and shared by every helper. After Load returns it still refers
        /// to the reader that the using block has disposed, so no helper can be called on its own
        /// afterwards.
        /// </summary>
        System.IO.BinaryReader br = null!;
        /// <summary>
        /// Next free table slot. Because it starts at 1, slot 0 is never filled and stays null, so
        /// a reference index of 0 in the stream decodes to null in every field and link. Example:
        /// the first array created lands in slot 1 and the second in slot 2.
        /// </summary>
        int mIndex = 1;
        /// <summary>
        /// Combines the instance, static, public and non-public flags for the Il2Cpp reflection
        /// lookups of fields that the setters write through FieldInfo.SetValue rather than by plain
        /// assignment.
        /// </summary>
        const BindingFlags bindFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Resource name of the bytes this loader decodes.
        /// </summary>
        protected override string BytesFileName => "SuperMonkeyBeacons.bytes";

        #region Linkers

        /// <summary>
        /// Fills reference arrays that CreateArraySet allocated with every element null. The stream
        /// holds a count of arrays, then for each array its slot index followed by exactly a.Length
        /// element indices. The length is not repeated here, so it must match the size written at
        /// creation. Example: an array created with length 2 in slot 7 reads 7, then two indices
        /// such as 30 and 0, giving the slot-30 object followed by null.
        /// </summary>
        private void LinkArray<T>() where T : Il2CppObjectBase
        {
            // The array count is read once, when the loop starts; the index reads inside the loop
            // then follow it in the stream.
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
            {
                int index = this.br.ReadInt32();
                // The cast throws if the slot holds a different array type. That is the usual
                // symptom of creation order and stream order drifting apart.
                Il2CppReferenceArray<T> a = (Il2CppReferenceArray<T>)this.m[index];
                for (int j = 0; j < a.Length; ++j)
                {
                    // Each element is cast to T. Index 0 gives null, and a slot holding an object
                    // that is not a T throws here.
                    a[j] = (T)this.m[this.br.ReadInt32()];
                }
            }
        }

        /// <summary>
        /// Fills the lists made by CreateListSet. The list's Capacity, which came from the stream
        /// at creation, also serves as its element count: the loop adds one referenced object per
        /// unit of capacity. Example: a list created with capacity 3 reads three indices and ends
        /// with Count 3. A list created with capacity 0 reads no indices.
        /// </summary>
        private void LinkList<T>() where T : Il2CppObjectBase
        {
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
            {
                int index = this.br.ReadInt32();
                Il2CppSystem.Collections.Generic.List<T> a = (Il2CppSystem.Collections.Generic.List<T>)this.m[index];

                // Capacity is read again on every pass. The loop depends on it staying at its
                // creation value while the list fills up to that size.
                for (int j = 0; j < a.Capacity; ++j)
                    a.Add((T)this.m[this.br.ReadInt32()]);
            }
        }

        /// <summary>
        /// Fills string-keyed dictionaries. For each dictionary the stream gives its slot, an entry
        /// count, and then pairs of a key string and a value slot index. Keys carry no null flag,
        /// unlike the nullable string fields. Because values are assigned through the indexer, a
        /// repeated key keeps only its last value.
        /// </summary>
        private void LinkDictionary<T>() where T : Il2CppObjectBase
        {
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
            {
                int index = this.br.ReadInt32();
                Il2CppSystem.Collections.Generic.Dictionary<string, T> d = (Il2CppSystem.Collections.Generic.Dictionary<string, T>)this.m[index];

                // The entry count is read per dictionary and counted down, so a count of zero or
                // less reads no pairs.
                for (int j = this.br.ReadInt32(); j > 0; --j)
                {
                    string key = this.br.ReadString();
                    int valueIndex = this.br.ReadInt32();
                    d[key] = (T)this.m[valueIndex];
                }
            }
        }

        /// <summary>
        /// Same layout as LinkDictionary, but with no keys in the stream: each value is a Model and
        /// is stored under its name. It therefore has to run after the field pass has set _name,
        /// because a model whose name is still null cannot be used as a key. Two models with the
        /// same name collapse into one entry, and the later one wins.
        /// </summary>
        private void LinkModelDictionary<T>() where T : Il2CppAssets.Scripts.Models.Model
        {
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
            {
                int index = this.br.ReadInt32();
                Il2CppSystem.Collections.Generic.Dictionary<string, T> d = (Il2CppSystem.Collections.Generic.Dictionary<string, T>)this.m[index];

                for (int j = this.br.ReadInt32(); j > 0; --j)
                {
                    int valueIndex = this.br.ReadInt32();
                    T mdl = (T)this.m[valueIndex];
                    d[mdl.name] = mdl;
                }
            }
        }

        /// <summary>
        /// Counterpart of LinkDictionary for SerializableDictionary, with the same stream layout:
        /// slot, entry count, then key and value-slot pairs written through the indexer.
        /// </summary>
        private void LinkSerializableDictionary<T>() where T : Il2CppObjectBase
        {
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
            {
                int index = this.br.ReadInt32();
                Il2CppNinjaKiwi.Common.SerializableDictionary<string, T> d = 
                    (Il2CppNinjaKiwi.Common.SerializableDictionary<string, T>)this.m[index];

                for (int j = this.br.ReadInt32(); j > 0; --j)
                {
                    string key = this.br.ReadString();
                    int valueIndex = this.br.ReadInt32();
                    d[key] = (T)this.m[valueIndex];
                }
            }
        }

        /// <summary>
        /// Counterpart of LinkModelDictionary for SerializableDictionary. Entries are keyed by each
        /// model's name, so it also depends on the field pass having run first.
        /// </summary>
        private void LinkModelSerializableDictionary<T>() where T : Il2CppAssets.Scripts.Models.Model
        {
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
            {
                int index = this.br.ReadInt32();
                Il2CppNinjaKiwi.Common.SerializableDictionary<string, T> d = 
                    (Il2CppNinjaKiwi.Common.SerializableDictionary<string, T>)this.m[index];

                for (int j = this.br.ReadInt32(); j > 0; --j)
                {
                    int valueIndex = this.br.ReadInt32();
                    T mdl = (T)this.m[valueIndex];
                    d[mdl.name] = mdl;
                }
            }
        }

        #endregion
        /// <summary>
        /// Creates and fills int arrays in a single step, because they hold values rather than
        /// references. The stream holds a count of arrays, then for each array a length and that
        /// many ints. Example: with mIndex at 5, the bytes 2, 3, 10, 20, 30, 0 produce the array
        /// [10, 20, 30] in slot 5 and an empty array in slot 6.
        /// </summary>
        private void Read_a_Int32_Array()
        {
            int c = this.br.ReadInt32();
            for (int i = c; i > 0; --i)
            {
                int len = this.br.ReadInt32();
                Il2CppStructArray<int> arr = new Il2CppStructArray<int>(len);
                for (int j = 0; j < arr.Length; ++j)
                    arr[j] = this.br.ReadInt32();
                this.m[this.mIndex++] = arr;
            }
        }

        /// <summary>
        /// Works like Read_a_Int32_Array, except that each element is preceded by a flag. True
        /// stores null and reads no string; false is followed by the string. Example: the elements
        /// [null, "x"] appear as true, false, "x" after the array length.
        /// </summary>
        private void Read_a_String_Array()
        {
            int c = this.br.ReadInt32();
            for (int i = c; i > 0; --i)
            {
                int len = this.br.ReadInt32();
                Il2CppStringArray arr = new Il2CppStringArray(len);
                for (int j = 0; j < arr.Length; ++j)
                    arr[j] = this.br.ReadBoolean() ? null : this.br.ReadString();
                this.m[this.mIndex++] = arr;
            }
        }

        /// <summary>
        /// TargetType elements are built in place, so they never need a link step. Each element is
        /// an id string with no null flag followed by the isActionable flag; object initializers
        /// evaluate in written order, so the id is always read first.
        /// </summary>
        private void Read_a_TargetType_Array()
        {
            int c = this.br.ReadInt32();
            for (int i = c; i > 0; --i)
            {
                int len = this.br.ReadInt32();
                Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.TargetType> arr = new Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.TargetType>(len);
                for (int j = 0; j < arr.Length; ++j)
                {
                    arr[j] = new Il2CppAssets.Scripts.Models.Towers.TargetType 
                    { 
                        id = this.br.ReadString(),
                        isActionable = this.br.ReadBoolean(),
                    };
                }
                this.m[this.mIndex++] = arr;
            }
        }

        /// <summary>
        /// Area types are read as ints and cast to the enum with no range check, so an unknown
        /// value is kept unchanged. The slot holds an ordinary managed AreaType[], which
        /// Set_v_TowerModel_Fields converts when it assigns areaTypes.
        /// </summary>
        private void Read_a_AreaType_Array()
        {
            int c = this.br.ReadInt32();
            for (int i = c; i > 0; --i)
            {
                int len = this.br.ReadInt32();
                Il2CppAssets.Scripts.Models.Map.AreaType[] arr = new Il2CppAssets.Scripts.Models.Map.AreaType[len];
                for (int j = 0; j < arr.Length; ++j)
                    arr[j] = (Il2CppAssets.Scripts.Models.Map.AreaType)this.br.ReadInt32();
                this.m[this.mIndex++] = arr;
            }
        }

        /// <summary>
        /// Allocates reference arrays of the length given in the stream, with every element null.
        /// Their contents arrive only in the link pass, so during the field pass any model field
        /// that points at one of these arrays sees nulls inside it.
        /// </summary>
        private void CreateArraySet<T>() where T : Il2CppObjectBase 
        {
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
                this.m[this.mIndex++] = new Il2CppReferenceArray<T>(this.br.ReadInt32());
        }

        /// <summary>
        /// Allocates empty lists whose capacity is the stream value. LinkList later treats that
        /// capacity as the number of items to add.
        /// </summary>
        private void CreateListSet<T>() where T : Il2CppObjectBase
        {
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
                this.m[this.mIndex++] = new Il2CppSystem.Collections.Generic.List<T>(this.br.ReadInt32());
        }

        /// <summary>
        /// Allocates dictionaries using the stream value as the initial capacity. Entries are added
        /// later by one of the dictionary linkers.
        /// </summary>
        private void CreateDictionarySet<K, T>()
        {
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
                this.m[this.mIndex++] = new Il2CppSystem.Collections.Generic.Dictionary<K, T>(this.br.ReadInt32());
        }

        /// <summary>
        /// Same as CreateDictionarySet, but for SerializableDictionary instances.
        /// </summary>
        private void CreateSerializableDictionarySet<K, T>()
        {
            for (int c = this.br.ReadInt32(), i = 0; i < c; ++i)
                this.m[this.mIndex++] = new Il2CppNinjaKiwi.Common.SerializableDictionary<K, T>(this.br.ReadInt32());
        }

        /// <summary>
        /// Creates count objects of T through GetUninitializedObject on the Il2Cpp type, so no
        /// constructor runs and every field starts at its zero or null default until a setter
        /// writes it. Cast&lt;T&gt; produces the managed wrapper that the table stores.
        /// </summary>
        private void Create_Records<T>() where T : Il2CppObjectBase
        {
            int c = this.br.ReadInt32();
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<T>();
            for (int i = 0; i < c; ++i)
                this.m[this.mIndex++] = Il2CppSystem.Runtime.Serialization.FormatterServices.GetUninitializedObject(t).Cast<T>();
        }

        /// <summary>
        /// Same as Create_Records, restricted to Model subclasses. All records of one type take
        /// consecutive slots, which is what lets each setter address them by a start slot plus a
        /// count.
        /// </summary>
        private void Create_Model_Records<T>() where T : Il2CppAssets.Scripts.Models.Model
        {
            int c = this.br.ReadInt32();
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<T>();
            for (int i = 0; i < c; ++i)
            {
                this.m[this.mIndex++] = Il2CppSystem.Runtime.Serialization.FormatterServices.GetUninitializedObject(t).Cast<T>();
            }
        }

        /// <summary>
        /// Fills EntityModel fields after the Model fields for the same range. The base call loops
        /// over the whole range first, so the stream holds the Model fields of every object, then
        /// the entity fields of every object, not one object's fields at a time.
        /// </summary>
        private void Set_v_EntityModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Entities.EntityModel o = (Il2CppAssets.Scripts.Models.Entities.EntityModel)this.m[i + start];
                // Nullable string: a true flag means null and no string follows.
                o.baseId = this.br.ReadBoolean() ? null : this.br.ReadString();
                // The display string has no null flag and is turned into a prefab reference
                // through the Mod Helper.
                o.display = BTD_Mod_Helper.Api.ModContent.CreatePrefabReference(this.br.ReadString());
                // The behaviors array in this slot is still all nulls at this point. The LinkArray
                // pass fills that same array object later, so the entity sees the elements once
                // linking is done.
                o.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)this.m[this.br.ReadInt32()];
                o.radius = this.br.ReadSingle();
            }
        }

        /// <summary>
        /// Base of every setter chain, so it is always the first data read for any range.
        /// runtimeTypeIndex and isTower are taken from the stream exactly as stored and are not
        /// computed here.
        /// </summary>
        private void Set_v_Model_Fields(int start, int count)
        {
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Model o = (Il2CppAssets.Scripts.Models.Model)this.m[i + start];
                o.runtimeTypeIndex = this.br.ReadInt32();
                o.isTower = this.br.ReadBoolean();
                // childDependants refers to a list slot filled later by LinkList; index 0 leaves
                // it null.
                o.childDependants = (Il2CppSystem.Collections.Generic.List<Il2CppAssets.Scripts.Models.Model>)this.m[this.br.ReadInt32()];
                // Names go through string.Intern, so equal names read for many models resolve to a
                // single managed string instance.
                o._name = this.br.ReadBoolean() ? null : string.Intern(this.br.ReadString());
            }
        }

        /// <summary>
        /// The deepest chain in the file runs Model, then EntityModel, then the tower block below,
        /// each level covering the whole range. Worked layout for two towers in slots 40 and 41:
        /// Model fields of 40, then 41; entity fields of 40, then 41; then the full tower block for
        /// 40 followed by the one for 41. Adding or removing a read here shifts every later byte
        /// for these towers and for all types read after them.
        /// </summary>
        private void Set_v_TowerModel_Fields(int start, int count)
        {
            Set_v_EntityModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.TowerModel o = (Il2CppAssets.Scripts.Models.Towers.TowerModel)this.m[i + start];
                o.cost = this.br.ReadSingle();
                o.range = this.br.ReadSingle();
                o.ignoreBlockers = this.br.ReadBoolean();
                o.isGlobalRange = this.br.ReadBoolean();
                o.tier = this.br.ReadInt32();
                // tiers refers to an int array already filled in the creation pass, so its values
                // are present as soon as this runs.
                o.tiers = (Il2CppStructArray<int>)this.m[this.br.ReadInt32()];
                // towerSet is a raw int cast to the enum without validation.
                o.towerSet = (Il2CppAssets.Scripts.Models.TowerSets.TowerSet)this.br.ReadInt32();
                o.towerTheme = this.br.ReadBoolean() ? null : this.br.ReadString();
                // The sprite and prefab references are built from strings that carry no null flag,
                // read in the order icon, icon3D, portrait, instaIcon.
                o.icon = BTD_Mod_Helper.Api.ModContent.CreateSpriteReference(this.br.ReadString());
                o.icon3D = BTD_Mod_Helper.Api.ModContent.CreatePrefabReference(this.br.ReadString());
                o.portrait = BTD_Mod_Helper.Api.ModContent.CreateSpriteReference(this.br.ReadString());
                o.instaIcon = BTD_Mod_Helper.Api.ModContent.CreateSpriteReference(this.br.ReadString());
                // The slot holds a managed AreaType[]. It is cast to that type first and then
                // converted to the Il2Cpp struct array that areaTypes expects.
                o.areaTypes = (Il2CppStructArray<Il2CppAssets.Scripts.Models.Map.AreaType>)
                    (Il2CppAssets.Scripts.Models.Map.AreaType[])this.m[this.br.ReadInt32()];
                // mods refers to an ApplyModModel array. Load creates no ApplyModModel records, so
                // the only elements the link pass can place there are nulls.
                o.mods = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.Mods.ApplyModModel>)this.m[this.br.ReadInt32()];
                o.ignoreTowerForSelection = this.br.ReadBoolean();
                // footprint is cast to the FootprintModel base, so any footprint subclass fits;
                // the only footprint records Load creates are CircleFootprintModel.
                o.footprint = (Il2CppAssets.Scripts.Models.Towers.Behaviors.FootprintModel)this.m[this.br.ReadInt32()];
                o.dontDisplayUpgrades = this.br.ReadBoolean();
                o.emoteSpriteSmall = BTD_Mod_Helper.Api.ModContent.CreateSpriteReference(this.br.ReadString());
                o.emoteSpriteLarge = BTD_Mod_Helper.Api.ModContent.CreateSpriteReference(this.br.ReadString());
                o.doesntRotate = this.br.ReadBoolean();
                o.hideInfoButton = this.br.ReadBoolean();
                o.bonusSelectionRadius = this.br.ReadSingle();
                // upgrades refers to an UpgradePathModel array that is linked later, while
                // paragonUpgrade a few reads below refers directly to a record, where 0 gives
                // null.
                o.upgrades = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.Upgrades.UpgradePathModel>)this.m[this.br.ReadInt32()];
                // appliedUpgrades refers to a string array already filled by Read_a_String_Array,
                // including any null entries.
                o.appliedUpgrades = (Il2CppStringArray)this.m[this.br.ReadInt32()];
                // targetTypes refers to a TargetType array that was built complete in the creation
                // pass.
                o.targetTypes = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.TargetType>)this.m[this.br.ReadInt32()];
                o.paragonUpgrade = (Il2CppAssets.Scripts.Models.Towers.Upgrades.UpgradePathModel)this.m[this.br.ReadInt32()];
                o.isSubTower = this.br.ReadBoolean();
                o.isBakable = this.br.ReadBoolean();
                o.powerName = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.showPowerTowerBuffs = this.br.ReadBoolean();
                o.animationSpeed = this.br.ReadSingle();
                o.towerSelectionMenuThemeId = this.br.ReadBoolean() ? null : this.br.ReadString();
                // secondarySelectionMenu has no null flag, like the other prefab references.
                o.secondarySelectionMenu = BTD_Mod_Helper.Api.ModContent.CreatePrefabReference(this.br.ReadString());
                o.ignoreCoopAreas = this.br.ReadBoolean();
                o.ignoreAreaChanges = this.br.ReadBoolean();
                o.canAlwaysBeSold = this.br.ReadBoolean();
                o.blockSelling = this.br.ReadBoolean();
                o.isParagon = this.br.ReadBoolean();
                o.ignoreMaxSellPercent = this.br.ReadBoolean();
                o.isStunned = this.br.ReadBoolean();
                o.ignoreStun = this.br.ReadBoolean();
                o.isPrimedForRedeploy = this.br.ReadBoolean();
                o.geraldoItemName = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.sellbackModifierAdd = this.br.ReadSingle();
                o.skinName = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.dontAddMutatorsFromParent = this.br.ReadBoolean();
                o.showBuffs = this.br.ReadBoolean();
                o.destroyTowerOnRedistribution = this.br.ReadBoolean();
                o.displayScale = this.br.ReadSingle();
                o.useAirUnitHeight = this.br.ReadBoolean();
                o.isTransformedTower = this.br.ReadBoolean();
                o.cantBeStunned = this.br.ReadBoolean();
                o.cantBeFrozen = this.br.ReadBoolean();
                o.frontierId = this.br.ReadInt32();
            }
        }

        /// <summary>
        /// Footprints run the TowerBehaviorModel chain, which reads only the Model fields, and then
        /// three placement flags per object.
        /// </summary>
        private void Set_v_FootprintModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.FootprintModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.FootprintModel)this.m[i + start];
                o.doesntBlockTowerPlacement = this.br.ReadBoolean();
                o.ignoresPlacementCheck = this.br.ReadBoolean();
                o.ignoresTowerOverlap = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// This level adds no stream data. Its loop only casts each slot, which still throws if a
        /// slot in the range is not a TowerBehaviorModel. Every tower behavior setter passes
        /// through here on its way to the entity-behavior level and then the Model base.
        /// </summary>
        private void Set_v_TowerBehaviorModel_Fields(int start, int count)
        {
            Set_v_EntityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.TowerBehaviorModel o = (Il2CppAssets.Scripts.Models.Towers.TowerBehaviorModel)this.m[i + start];
            }
        }

        /// <summary>
        /// This level reads nothing itself. It forwards to the Model base, so every behavior type's
        /// data begins with the Model fields.
        /// </summary>
        private void Set_v_EntityBehaviorModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.EntityBehaviorModel o = (Il2CppAssets.Scripts.Models.EntityBehaviorModel)this.m[i + start];
            }
        }

        /// <summary>
        /// Per range, the order is: Model fields, then the three footprint flags, then one radius
        /// float per object.
        /// </summary>
        private void Set_v_CircleFootprintModel_Fields(int start, int count)
        {
            Set_v_FootprintModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.CircleFootprintModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.CircleFootprintModel)this.m[i + start];
                o.radius = this.br.ReadSingle();
            }
        }

        /// <summary>
        /// After the Model fields, each object reads two nullable strings, tower first and then
        /// upgrade.
        /// </summary>
        private void Set_v_UpgradePathModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Upgrades.UpgradePathModel o = (Il2CppAssets.Scripts.Models.Towers.Upgrades.UpgradePathModel)this.m[i + start];
                o.tower = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.upgrade = this.br.ReadBoolean() ? null : this.br.ReadString();
            }
        }

        /// <summary>
        /// sound is a direct slot reference to a SoundModel record. A slot of another type throws
        /// on the cast, and 0 gives null.
        /// </summary>
        private void Set_v_CreateSoundOnMonkeyMoneyActivatedModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnMonkeyMoneyActivatedModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnMonkeyMoneyActivatedModel)this.m[i + start];
                o.sound = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
            }
        }

        /// <summary>
        /// assetId is built as an audio clip reference from a string with no null flag.
        /// </summary>
        private void Set_v_SoundModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Audio.SoundModel o = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[i + start];
                o.assetId = BTD_Mod_Helper.Api.ModContent.CreateAudioClipReference(this.br.ReadString());
            }
        }

        /// <summary>
        /// Each object reads one nullable powerId string after the behavior chain.
        /// </summary>
        private void Set_v_PowerProTowerModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.PowerProTowerModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.PowerProTowerModel)this.m[i + start];
                o.powerId = this.br.ReadBoolean() ? null : this.br.ReadString();
            }
        }

        /// <summary>
        /// effectModel refers directly to an EffectModel record. Because every record exists before
        /// any setter runs, the effect can be referenced whether or not its own fields have been
        /// read yet.
        /// </summary>
        private void Set_v_CreateEffectOnSellModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateEffectOnSellModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateEffectOnSellModel)this.m[i + start];
                o.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)this.m[this.br.ReadInt32()];
            }
        }

        /// <summary>
        /// After the Model fields come the asset string turned into a prefab reference, scale,
        /// lifespan, the Fullscreen enum as a raw int, and then six flags in the order shown.
        /// </summary>
        private void Set_v_EffectModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Effects.EffectModel o = (Il2CppAssets.Scripts.Models.Effects.EffectModel)this.m[i + start];
                o.assetId = BTD_Mod_Helper.Api.ModContent.CreatePrefabReference(this.br.ReadString());
                o.scale = this.br.ReadSingle();
                o.lifespan = this.br.ReadSingle();
                o.fullscreen = (Il2CppAssets.Scripts.Models.Effects.Fullscreen)this.br.ReadInt32();
                o.useCenterPosition = this.br.ReadBoolean();
                o.useTransformPosition = this.br.ReadBoolean();
                o.useTransfromRotation = this.br.ReadBoolean();
                o.destroyOnTransformDestroy = this.br.ReadBoolean();
                o.alwaysUseAge = this.br.ReadBoolean();
                o.useRoundTime = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Same as CreateEffectOnSellModel, plus a createOnAirUnit flag read after the effect
        /// index.
        /// </summary>
        private void Set_v_CreateEffectOnPlaceModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateEffectOnPlaceModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateEffectOnPlaceModel)this.m[i + start];
                o.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)this.m[this.br.ReadInt32()];
                o.createOnAirUnit = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Each object reads two animation indices as plain ints, the place animation before the
        /// upgrade animation.
        /// </summary>
        private void Set_v_PlayAnimationIndexModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.PlayAnimationIndexModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.PlayAnimationIndexModel)this.m[i + start];
                o.placeAnimation = this.br.ReadInt32();
                o.upgradeAnimation = this.br.ReadInt32();
            }
        }

        /// <summary>
        /// Each object reads twelve sound slot indices in the order shown, then three pairs of
        /// nullable type and skin strings, then reactDelay. A sound written as 0 decodes to null.
        /// </summary>
        private void Set_v_CreateSoundOnTowerPlaceModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnTowerPlaceModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnTowerPlaceModel)this.m[i + start];
                o.sound1 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound2 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.waterSound1 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.waterSound2 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.heroSound1 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.heroSound2 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.reactSound1 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.reactSoundAlt1 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.reactSound2 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.reactSoundAlt2 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.reactSound3 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.reactSoundAlt3 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.towerType1 = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.towerSkin1 = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.towerType2 = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.towerSkin2 = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.towerType3 = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.towerSkin3 = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.reactDelay = this.br.ReadSingle();
            }
        }

        /// <summary>
        /// Each object reads a single sound slot index.
        /// </summary>
        private void Set_v_CreateSoundOnSellModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnSellModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnSellModel)this.m[i + start];
                o.sound = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
            }
        }

        /// <summary>
        /// Same layout as the place-effect setter: an effect slot index followed by
        /// createOnAirUnit.
        /// </summary>
        private void Set_v_CreateEffectOnUpgradeModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateEffectOnUpgradeModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateEffectOnUpgradeModel)this.m[i + start];
                o.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)this.m[this.br.ReadInt32()];
                o.createOnAirUnit = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Each object reads nine sound slot indices: sound first, then sound1 through sound8.
        /// </summary>
        private void Set_v_CreateSoundOnUpgradeModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnUpgradeModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnUpgradeModel)this.m[i + start];
                o.sound = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound1 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound2 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound3 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound4 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound5 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound6 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound7 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound8 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
            }
        }

        /// <summary>
        /// The chain passes through TowerBehaviorModel, so the data starts with the Model fields.
        /// Three floats at the end of each object are written by reflection, using FieldInfo
        /// lookups done once before the loop on the Il2Cpp type with bindFlags. A lookup that finds
        /// nothing returns null, and the first SetValue on it then fails.
        /// </summary>
        private void Set_v_AbilityModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.AbilityModel>();
            FieldInfo cooldownSpeedScale = t.GetField("cooldownSpeedScale", bindFlags);
            FieldInfo animationOffset = t.GetField("animationOffset", bindFlags);
            FieldInfo cooldown = t.GetField("cooldown", bindFlags);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.AbilityModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.AbilityModel)this.m[i + start];
                o.modelName = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.displayName = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.description = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.icon = BTD_Mod_Helper.Api.ModContent.CreateSpriteReference(this.br.ReadString());
                // behaviors is the ability's own Model array, linked in the final pass like the
                // tower's.
                o.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)this.m[this.br.ReadInt32()];
                o.activateOnPreLeak = this.br.ReadBoolean();
                o.activateOnLeak = this.br.ReadBoolean();
                // addedViaUpgrade is a nullable string, not a slot reference.
                o.addedViaUpgrade = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.livesCost = this.br.ReadInt32();
                o.maxActivationsPerRound = this.br.ReadInt32();
                o.maxActivationsPerGame = this.br.ReadInt32();
                o.animation = this.br.ReadInt32();
                o.enabled = this.br.ReadBoolean();
                o.canActivateBetweenRounds = this.br.ReadBoolean();
                o.resetCooldownOnTierUpgrade = this.br.ReadBoolean();
                o.activateOnLivesLost = this.br.ReadBoolean();
                o.sharedCooldown = this.br.ReadBoolean();
                o.dontShowStacked = this.br.ReadBoolean();
                o.animateOnMainAttackDisplay = this.br.ReadBoolean();
                o.additionalCharges = this.br.ReadInt32();
                o.hideAbilityIfInCooldown = this.br.ReadBoolean();
                o.startOffCooldown = this.br.ReadBoolean();
                o.alwaysSetAnimationState = this.br.ReadBoolean();
                o.rechargeMonkeyMoneyCost = this.br.ReadInt32();
                o.activateOnRoundEnd = this.br.ReadBoolean();
                o.restrictAbilityAfterMaxRoundTimer = this.br.ReadBoolean();
                o.isHidden = this.br.ReadBoolean();

                // The reflected order is cooldownSpeedScale, animationOffset, then cooldown. Each
                // float is boxed with ToIl2Cpp so the Il2Cpp SetValue receives an Il2Cpp object.
                cooldownSpeedScale.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                animationOffset.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                cooldown.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
            }
        }

        /// <summary>
        /// Adds no fields of its own; it connects the ability-behavior setters to the
        /// entity-behavior chain.
        /// </summary>
        private void Set_v_AbilityBehaviorModel_Fields(int start, int count)
        {
            Set_v_EntityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.AbilityBehaviorModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.AbilityBehaviorModel)this.m[i + start];
            }
        }

        /// <summary>
        /// After the Model fields come the attacks array slot, seven flags, and finally lifespan,
        /// written by reflection as a boxed float.
        /// </summary>
        private void Set_v_ActivateAttackModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.ActivateAttackModel>();
            FieldInfo lifespan = t.GetField("lifespan", bindFlags);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.ActivateAttackModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.ActivateAttackModel)this.m[i + start];
                // attacks is an AttackModel array linked in the final pass; until then every
                // element is null.
                o.attacks = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.AttackModel>)this.m[this.br.ReadInt32()];
                o.processOnActivate = this.br.ReadBoolean();
                o.cancelIfNoTargets = this.br.ReadBoolean();
                o.turnOffExisting = this.br.ReadBoolean();
                o.endOnRoundEnd = this.br.ReadBoolean();
                o.endOnDefeatScreen = this.br.ReadBoolean();
                o.isOneShot = this.br.ReadBoolean();
                o.isSaved = this.br.ReadBoolean();

                lifespan.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
            }
        }

        /// <summary>
        /// Field order: weapon and behavior array slots, range, the target provider slot, three
        /// offsets, then the remaining flags and values as shown.
        /// </summary>
        private void Set_v_AttackModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.AttackModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.AttackModel)this.m[i + start];
                o.weapons = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.Weapons.WeaponModel>)this.m[this.br.ReadInt32()];
                o.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)this.m[this.br.ReadInt32()];
                o.range = this.br.ReadSingle();
                // targetProvider is cast to TargetSupplierModel, so any of the
                // Target*PrioCamoModel records fit; other behavior types throw.
                o.targetProvider = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetSupplierModel)this.m[this.br.ReadInt32()];
                o.offsetX = this.br.ReadSingle();
                o.offsetY = this.br.ReadSingle();
                o.offsetZ = this.br.ReadSingle();
                o.attackThroughWalls = this.br.ReadBoolean();
                o.fireWithoutTarget = this.br.ReadBoolean();
                o.framesBeforeRetarget = this.br.ReadInt32();
                o.addsToSharedGrid = this.br.ReadBoolean();
                o.sharedGridRange = this.br.ReadSingle();
                o.drawRangeCircle = this.br.ReadBoolean();
                o.disableOnCreate = this.br.ReadBoolean();
                o.fixedRange = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Direct assignments are mixed with three reflected floats that sit at fixed points in the
        /// stream: animationOffset right after animation, rate after behaviors, and
        /// customStartCooldown after startInCooldown. Moving any of them changes the byte order the
        /// data must follow.
        /// </summary>
        private void Set_v_WeaponModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<Il2CppAssets.Scripts.Models.Towers.Weapons.WeaponModel>();
            FieldInfo animationOffset = t.GetField("animationOffset", bindFlags);
            FieldInfo rate = t.GetField("rate", bindFlags);
            FieldInfo customStartCooldown = t.GetField("customStartCooldown", bindFlags);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Weapons.WeaponModel o = (Il2CppAssets.Scripts.Models.Towers.Weapons.WeaponModel)this.m[i + start];
                o.animation = this.br.ReadInt32();
                animationOffset.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                // emission refers to an EmissionModel record such as SingleEmissionModel or
                // RandomArcEmissionModel.
                o.emission = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.EmissionModel)this.m[this.br.ReadInt32()];
                o.ejectX = this.br.ReadSingle();
                o.ejectY = this.br.ReadSingle();
                o.ejectZ = this.br.ReadSingle();
                // projectile refers directly to a ProjectileModel record.
                o.projectile = (Il2CppAssets.Scripts.Models.Towers.Projectiles.ProjectileModel)this.m[this.br.ReadInt32()];
                o.fireWithoutTarget = this.br.ReadBoolean();
                o.fireBetweenRounds = this.br.ReadBoolean();
                o.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)this.m[this.br.ReadInt32()];
                rate.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                o.useAttackPosition = this.br.ReadBoolean();
                o.startInCooldown = this.br.ReadBoolean();
                customStartCooldown.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                o.animateOnMainAttack = this.br.ReadBoolean();
                o.storeTargetOnAnimationStart = this.br.ReadBoolean();
                o.isStunned = this.br.ReadBoolean();
                o.modelName = this.br.ReadBoolean() ? null : this.br.ReadString();
            }
        }

        /// <summary>
        /// Each object reads one slot index for an EmissionBehaviorModel array. Load creates no
        /// array set of that type, so the cast passes only when the index points at a null slot
        /// such as 0.
        /// </summary>
        private void Set_v_EmissionModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.EmissionModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.EmissionModel)this.m[i + start];
                o.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.EmissionBehaviorModel>)this.m[this.br.ReadInt32()];
            }
        }

        /// <summary>
        /// Adds nothing beyond the EmissionModel fields; the loop only checks the slot types.
        /// </summary>
        private void Set_v_SingleEmissionModel_Fields(int start, int count)
        {
            Set_v_EmissionModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.SingleEmissionModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.SingleEmissionModel)this.m[i + start];
            }
        }

        /// <summary>
        /// This is a long field list with one reflected float, checkCollisionInterval, placed
        /// between dontUseCollisionChecker and ignoreNonTargetable in the stream.
        /// </summary>
        private void Set_v_ProjectileModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<Il2CppAssets.Scripts.Models.Towers.Projectiles.ProjectileModel>();
            FieldInfo checkCollisionInterval = t.GetField("checkCollisionInterval", bindFlags);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.ProjectileModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.ProjectileModel)this.m[i + start];
                o.display = BTD_Mod_Helper.Api.ModContent.CreatePrefabReference(this.br.ReadString());
                o.id = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.maxPierce = this.br.ReadSingle();
                o.pierce = this.br.ReadSingle();
                o.scale = this.br.ReadSingle();
                o.ignoreBlockers = this.br.ReadBoolean();
                o.usePointCollisionWithBloons = this.br.ReadBoolean();
                o.canCollisionBeBlockedByMapLos = this.br.ReadBoolean();
                // filters and behaviors are array slots filled in the link pass, while
                // collisionPasses two reads below refers to an int array already filled in the
                // creation pass.
                o.filters = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.Filters.FilterModel>)this.m[this.br.ReadInt32()];
                o.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)this.m[this.br.ReadInt32()];
                o.collisionPasses = (Il2CppStructArray<int>)this.m[this.br.ReadInt32()];
                o.canCollideWithBloons = this.br.ReadBoolean();
                o.radius = this.br.ReadSingle();
                o.vsBlockerRadius = this.br.ReadSingle();
                o.hasDamageModifiers = this.br.ReadBoolean();
                o.dontUseCollisionChecker = this.br.ReadBoolean();
                checkCollisionInterval.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                o.ignoreNonTargetable = this.br.ReadBoolean();
                o.ignorePierceExhaustion = this.br.ReadBoolean();
                o.saveId = this.br.ReadBoolean() ? null : this.br.ReadString();
                // displayModel refers directly to a DisplayModel record.
                o.displayModel = (Il2CppAssets.Scripts.Models.GenericBehaviors.DisplayModel)this.m[this.br.ReadInt32()];
                o.cantCreateSubProjectiles = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Adds one collisionPass int after the Model fields, shared by every projectile behavior
        /// type that builds on this level.
        /// </summary>
        private void Set_v_ProjectileBehaviorModel_Fields(int start, int count)
        {
            Set_v_EntityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.ProjectileBehaviorModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.ProjectileBehaviorModel)this.m[i + start];
                o.collisionPass = this.br.ReadInt32();
            }
        }

        /// <summary>
        /// After collisionPass come two floats, three flags, both BloonProperties values as raw
        /// ints cast to the enum (so any int passes through unchanged), and then two more flags.
        /// </summary>
        private void Set_v_DamageModel_Fields(int start, int count)
        {
            Set_v_ProjectileBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.DamageModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.DamageModel)this.m[i + start];
                o.damage = this.br.ReadSingle();
                o.maxDamage = this.br.ReadSingle();
                o.distributeToChildren = this.br.ReadBoolean();
                o.overrideDistributeBlocker = this.br.ReadBoolean();
                o.createPopEffect = this.br.ReadBoolean();
                o.immuneBloonProperties = (Il2Cpp.BloonProperties)this.br.ReadInt32();
                o.immuneBloonPropertiesOriginal = (Il2Cpp.BloonProperties)this.br.ReadInt32();
                o.ignoreImmunityDestroy = this.br.ReadBoolean();
                o.ignoreDamageMultipliers = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// rounds and useRoundTime come before lifespan, which is written by reflection, followed
        /// by the clear-bypass reference. Load creates no EndOfRoundClearBypassModel records, so
        /// that index must resolve to a null slot for the cast to pass.
        /// </summary>
        private void Set_v_AgeModel_Fields(int start, int count)
        {
            Set_v_ProjectileBehaviorModel_Fields(start, count);
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.AgeModel>();
            FieldInfo lifespan = t.GetField("lifespan", bindFlags);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.AgeModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.AgeModel)this.m[i + start];
                o.rounds = this.br.ReadInt32();
                o.useRoundTime = this.br.ReadBoolean();
                lifespan.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                o.endOfRoundClearBypassModel = (Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.EndOfRoundClearBypassModel)this.m[this.br.ReadInt32()];
            }
        }

        private void Set_v_DisplayModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.GenericBehaviors.DisplayModel o = (Il2CppAssets.Scripts.Models.GenericBehaviors.DisplayModel)this.m[i + start];
                o.display = BTD_Mod_Helper.Api.ModContent.CreatePrefabReference(this.br.ReadString());
                o.layer = this.br.ReadInt32();
                // C# evaluates constructor arguments left to right, so the three floats are x, y
                // and z in stream order.
                o.positionOffset = new Il2CppAssets.Scripts.Simulation.SMath.Vector3(this.br.ReadSingle(), this.br.ReadSingle(), this.br.ReadSingle());
                o.scale = this.br.ReadSingle();
                o.ignoreRotation = this.br.ReadBoolean();
                // animationChanges is cast to a list of AnimationChange. Load creates only Model
                // lists, so this index must resolve to a null slot for the cast to pass.
                o.animationChanges = (Il2CppSystem.Collections.Generic.List<Il2CppAssets.Scripts.Models.GenericBehaviors.AnimationChange>)this.m[this.br.ReadInt32()];
                o.delayedReveal = this.br.ReadSingle();
                // category is stored as two bytes and cast straight to the enum.
                o.category = (Il2CppAssets.Scripts.Models.GenericBehaviors.DisplayCategory)this.br.ReadUInt16();
                o.isAnimationPaused = this.br.ReadBoolean();
                o.lockDisplayDelayModification = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Each object reads an effect slot index followed by five flags in the order shown.
        /// </summary>
        private void Set_v_CreateEffectOnAbilityModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.CreateEffectOnAbilityModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.CreateEffectOnAbilityModel)this.m[i + start];
                o.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)this.m[this.br.ReadInt32()];
                o.randomRotation = this.br.ReadBoolean();
                o.centerEffect = this.br.ReadBoolean();
                o.destroyOnEnd = this.br.ReadBoolean();
                o.useAttackTransform = this.br.ReadBoolean();
                o.canSave = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Each object reads three sound slot indices: sound, heroSound, then heroSound2.
        /// </summary>
        private void Set_v_CreateSoundOnAbilityModel_Fields(int start, int count)
        {
            Set_v_AbilityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.CreateSoundOnAbilityModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.CreateSoundOnAbilityModel)this.m[i + start];
                o.sound = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.heroSound = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.heroSound2 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
            }
        }

        /// <summary>
        /// Adds no data of its own; filter subclasses start from the Model fields.
        /// </summary>
        private void Set_v_FilterModel_Fields(int start, int count)
        {
            Set_v_Model_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Filters.FilterModel o = (Il2CppAssets.Scripts.Models.Towers.Filters.FilterModel)this.m[i + start];
            }
        }

        /// <summary>
        /// Each object reads one flip flag.
        /// </summary>
        private void Set_v_FilterMoabModel_Fields(int start, int count)
        {
            Set_v_FilterModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Filters.FilterMoabModel o = (Il2CppAssets.Scripts.Models.Towers.Filters.FilterMoabModel)this.m[i + start];
                o.flip = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Adds the nullable overlayType string after collisionPass.
        /// </summary>
        private void Set_v_ProjectileBehaviorWithOverlayModel_Fields(int start, int count)
        {
            Set_v_ProjectileBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.ProjectileBehaviorWithOverlayModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.ProjectileBehaviorWithOverlayModel)this.m[i + start];
                o.overlayType = this.br.ReadBoolean() ? null : this.br.ReadString();
            }
        }

        /// <summary>
        /// After collisionPass and overlayType the order is: effect slot, three ints, five flags,
        /// the nullable mutationId, one flag, the reflected lifespan and multiplier, then chance
        /// and two flags. The reflected fields sit in the middle of the record, so their reads
        /// cannot be moved to the end.
        /// </summary>
        private void Set_v_SlowModel_Fields(int start, int count)
        {
            Set_v_ProjectileBehaviorWithOverlayModel_Fields(start, count);
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.SlowModel>();
            FieldInfo lifespan = t.GetField("lifespan", bindFlags);
            FieldInfo multiplier = t.GetField("multiplier", bindFlags);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.SlowModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.SlowModel)this.m[i + start];
                o.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)this.m[this.br.ReadInt32()];
                o.layers = this.br.ReadInt32();
                o.overlayLayer = this.br.ReadInt32();
                o.glueLevel = this.br.ReadInt32();
                o.isUnique = this.br.ReadBoolean();
                o.dontRefreshDuration = this.br.ReadBoolean();
                o.cascadeMutators = this.br.ReadBoolean();
                o.removeMutatorIfNotMatching = this.br.ReadBoolean();
                o.matchLayersWithDamage = this.br.ReadBoolean();
                o.mutationId = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.countGlueAchievement = this.br.ReadBoolean();

                lifespan.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                multiplier.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                o.chance = this.br.ReadSingle();
                o.dontRemoveOnBloonDegrade = this.br.ReadBoolean();
                o.checkFilterBeforeApplying = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Adds no stream data; a damage modifier consists only of the projectile-behavior fields.
        /// </summary>
        private void Set_v_DamageModifierModel_Fields(int start, int count)
        {
            Set_v_ProjectileBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.DamageModifierModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.DamageModifierModel)this.m[i + start];
            }
        }

        /// <summary>
        /// Adds nothing on top of the modifier level, so each object is just Model fields and
        /// collisionPass.
        /// </summary>
        private void Set_v_DamageUpPerAbilityActivateModifierModel_Fields(int start, int count)
        {
            Set_v_DamageModifierModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.DamageUpPerAbilityActivateModifierModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.DamageUpPerAbilityActivateModifierModel)this.m[i + start];
            }
        }

        /// <summary>
        /// Adds no data of its own; weapon behaviors begin with the Model fields.
        /// </summary>
        private void Set_v_WeaponBehaviorModel_Fields(int start, int count)
        {
            Set_v_EntityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Weapons.WeaponBehaviorModel o = (Il2CppAssets.Scripts.Models.Towers.Weapons.WeaponBehaviorModel)this.m[i + start];
            }
        }

        /// <summary>
        /// Each object reads a nullable abilityName, then a float percentage, then an int cap.
        /// </summary>
        private void Set_v_DamageUpPerAbilityActivateModel_Fields(int start, int count)
        {
            Set_v_WeaponBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.DamageUpPerAbilityActivateModel o = (Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.DamageUpPerAbilityActivateModel)this.m[i + start];
                o.abilityName = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.percentPerAbility = this.br.ReadSingle();
                o.activationMax = this.br.ReadInt32();
            }
        }

        /// <summary>
        /// Each object reads a nullable towerId and an int round count.
        /// </summary>
        private void Set_v_AddFreeTowerAfterRoundsModel_Fields(int start, int count)
        {
            Set_v_TowerBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.AddFreeTowerAfterRoundsModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.AddFreeTowerAfterRoundsModel)this.m[i + start];
                o.towerId = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.rounds = this.br.ReadInt32();
            }
        }

        /// <summary>
        /// The arc fields follow the EmissionModel behaviors slot: angle, offset, two flags, then
        /// Count, an int written by reflection and boxed with ToIl2Cpp. The local named Count holds
        /// that FieldInfo and is separate from the count parameter.
        /// </summary>
        private void Set_v_ArcEmissionModel_Fields(int start, int count)
        {
            Set_v_EmissionModel_Fields(start, count);
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.ArcEmissionModel>();
            FieldInfo Count = t.GetField("Count", bindFlags);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.ArcEmissionModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.ArcEmissionModel)this.m[i + start];
                o.angle = this.br.ReadSingle();
                o.offset = this.br.ReadSingle();
                o.useProjectileRotation = this.br.ReadBoolean();
                o.useAirUnitRotation = this.br.ReadBoolean();

                Count.SetValue(o, this.br.ReadInt32().ToIl2Cpp());
            }
        }

        /// <summary>
        /// Appends randomAngle and startOffset after each object's complete arc record.
        /// </summary>
        private void Set_v_RandomArcEmissionModel_Fields(int start, int count)
        {
            Set_v_ArcEmissionModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.RandomArcEmissionModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.RandomArcEmissionModel)this.m[i + start];
                o.randomAngle = this.br.ReadSingle();
                o.startOffset = this.br.ReadSingle();
            }
        }

        /// <summary>
        /// Each object reads two flags, isActive then ignoreBroadPhase.
        /// </summary>
        private void Set_v_FilterInvisibleModel_Fields(int start, int count)
        {
            Set_v_FilterModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Filters.FilterInvisibleModel o = (Il2CppAssets.Scripts.Models.Towers.Filters.FilterInvisibleModel)this.m[i + start];
                o.isActive = this.br.ReadBoolean();
                o.ignoreBroadPhase = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Both fields are written by reflection, speed first and then lifespan, each as a boxed
        /// float after collisionPass.
        /// </summary>
        private void Set_v_TravelStraitModel_Fields(int start, int count)
        {
            Set_v_ProjectileBehaviorModel_Fields(start, count);
            Il2CppSystem.Type t = Il2CppInterop.Runtime.Il2CppType.Of<Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.TravelStraitModel>();
            FieldInfo speed = t.GetField("speed", bindFlags);
            FieldInfo lifespan = t.GetField("lifespan", bindFlags);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.TravelStraitModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.TravelStraitModel)this.m[i + start];
                speed.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
                lifespan.SetValue(o, this.br.ReadSingle().ToIl2Cpp());
            }
        }

        /// <summary>
        /// Each object reads one FilterModel array slot, which is linked later.
        /// </summary>
        private void Set_v_ProjectileFilterModel_Fields(int start, int count)
        {
            Set_v_ProjectileBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.ProjectileFilterModel o = (Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.ProjectileFilterModel)this.m[i + start];
                o.filters = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.Filters.FilterModel>)this.m[this.br.ReadInt32()];
            }
        }

        /// <summary>
        /// Adds no data of its own; it connects attack behaviors to the entity-behavior chain.
        /// </summary>
        private void Set_v_AttackBehaviorModel_Fields(int start, int count)
        {
            Set_v_EntityBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.AttackBehaviorModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.AttackBehaviorModel)this.m[i + start];
            }
        }

        /// <summary>
        /// Each object reads six flags and an int additionalRotation, in the order shown.
        /// </summary>
        private void Set_v_RotateToTargetModel_Fields(int start, int count)
        {
            Set_v_AttackBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.RotateToTargetModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.RotateToTargetModel)this.m[i + start];
                o.onlyRotateDuringThrow = this.br.ReadBoolean();
                o.useThrowMarkerHeight = this.br.ReadBoolean();
                o.rotateOnlyOnThrow = this.br.ReadBoolean();
                o.additionalRotation = this.br.ReadInt32();
                o.rotateTower = this.br.ReadBoolean();
                o.useMainAttackRotation = this.br.ReadBoolean();
                o.ignoreMainAttackIfPaused = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Each object reads one filter array slot.
        /// </summary>
        private void Set_v_AttackFilterModel_Fields(int start, int count)
        {
            Set_v_AttackBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.AttackFilterModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.AttackFilterModel)this.m[i + start];
                o.filters = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Towers.Filters.FilterModel>)this.m[this.br.ReadInt32()];
            }
        }

        /// <summary>
        /// Each camo target type runs the TargetSupplierModel level before its own flag. Per range,
        /// the stream holds Model fields, then isOnSubTower for all objects, then
        /// cantPrioritiseCamoOverride for all, then the subclass flag.
        /// </summary>
        private void Set_v_TargetCamoModel_Fields(int start, int count)
        {
            Set_v_TargetSupplierModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetCamoModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetCamoModel)this.m[i + start];
                o.cantPrioritiseCamoOverride = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Each object reads one isOnSubTower flag.
        /// </summary>
        private void Set_v_TargetSupplierModel_Fields(int start, int count)
        {
            Set_v_AttackBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetSupplierModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetSupplierModel)this.m[i + start];
                o.isOnSubTower = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// The four Target*PrioCamo setters share one layout and differ only in the cast; each
        /// appends an isSelectable flag.
        /// </summary>
        private void Set_v_TargetFirstPrioCamoModel_Fields(int start, int count)
        {
            Set_v_TargetCamoModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetFirstPrioCamoModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetFirstPrioCamoModel)this.m[i + start];
                o.isSelectable = this.br.ReadBoolean();
            }
        }

        private void Set_v_TargetLastPrioCamoModel_Fields(int start, int count)
        {
            Set_v_TargetCamoModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetLastPrioCamoModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetLastPrioCamoModel)this.m[i + start];
                o.isSelectable = this.br.ReadBoolean();
            }
        }

        private void Set_v_TargetClosePrioCamoModel_Fields(int start, int count)
        {
            Set_v_TargetCamoModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetClosePrioCamoModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetClosePrioCamoModel)this.m[i + start];
                o.isSelectable = this.br.ReadBoolean();
            }
        }

        private void Set_v_TargetStrongPrioCamoModel_Fields(int start, int count)
        {
            Set_v_TargetCamoModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetStrongPrioCamoModel o = (Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetStrongPrioCamoModel)this.m[i + start];
                o.isSelectable = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Each object reads an effect slot, a lifespan float, the Fullscreen enum as an int, and
        /// then four flags.
        /// </summary>
        private void Set_v_EjectEffectModel_Fields(int start, int count)
        {
            Set_v_WeaponBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.EjectEffectModel o = (Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.EjectEffectModel)this.m[i + start];
                o.effectModel = (Il2CppAssets.Scripts.Models.Effects.EffectModel)this.m[this.br.ReadInt32()];
                o.lifespan = this.br.ReadSingle();
                o.fullscreen = (Il2CppAssets.Scripts.Models.Effects.Fullscreen)this.br.ReadInt32();
                o.rotateToWeapon = this.br.ReadBoolean();
                o.useEjectPoint = this.br.ReadBoolean();
                o.useEmittedFrom = this.br.ReadBoolean();
                o.useMainAttackRotation = this.br.ReadBoolean();
            }
        }

        /// <summary>
        /// Each object reads ten sound slot indices, then three nullable strings: type, altType and
        /// projectileId.
        /// </summary>
        private void Set_v_CreateSoundOnProjectileCreatedModel_Fields(int start, int count)
        {
            Set_v_WeaponBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.CreateSoundOnProjectileCreatedModel o = (Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.CreateSoundOnProjectileCreatedModel)this.m[i + start];
                o.sound1 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound2 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound3 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound4 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.sound5 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.altSound1 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.altSound2 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.altSound3 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.altSound4 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.altSound5 = (Il2CppAssets.Scripts.Models.Audio.SoundModel)this.m[this.br.ReadInt32()];
                o.type = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.altType = this.br.ReadBoolean() ? null : this.br.ReadString();
                o.projectileId = this.br.ReadBoolean() ? null : this.br.ReadString();
            }
        }

        /// <summary>
        /// Each object reads one min float.
        /// </summary>
        private void Set_v_WeaponRateMinModel_Fields(int start, int count)
        {
            Set_v_WeaponBehaviorModel_Fields(start, count);
            for (int i = 0; i < count; ++i)
            {
                Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.WeaponRateMinModel o = (Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.WeaponRateMinModel)this.m[i + start];
                o.min = this.br.ReadSingle();
            }
        }

        /// <summary>
        /// Decodes the whole stream in a fixed order: table size, creation pass, field pass, link
        /// pass, and finally the root index. Any failed read or cast throws out of here, leaving
        /// the table partly built.
        /// </summary>
        protected override Il2CppAssets.Scripts.Models.Towers.TowerModel Load(byte[] bytes)
        {
            // The stream and reader are disposed when Load returns or throws.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes))
            {
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(ms))
                {
                    // Helpers read from br rather than taking the reader as a parameter, so it
                    // must be set before any of them runs.
                    this.br = reader;
                    // The table size comes first and must cover the highest slot, including the
                    // unused slot 0. Example: 120 objects need a size of at least 121, or a store
                    // or lookup goes out of range.
                    int len = this.br.ReadInt32();
                    this.m = new object[len];
                    // In the creation pass each call claims the next run of slots, so this
                    // sequence fixes every object's index and must mirror the writer; swapping two
                    // lines shifts every index after them.
                    this.Read_a_AreaType_Array();
                    this.CreateArraySet<Il2CppAssets.Scripts.Models.Model>();
                    this.Read_a_Int32_Array();
                    this.CreateArraySet<Il2CppAssets.Scripts.Models.Towers.Mods.ApplyModModel>();
                    this.CreateArraySet<Il2CppAssets.Scripts.Models.Towers.Upgrades.UpgradePathModel>();
                    this.Read_a_String_Array();
                    this.CreateArraySet<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.AttackModel>();
                    this.CreateArraySet<Il2CppAssets.Scripts.Models.Towers.Weapons.WeaponModel>();
                    this.CreateArraySet<Il2CppAssets.Scripts.Models.Towers.Filters.FilterModel>();
                    this.Read_a_TargetType_Array();
                    this.CreateListSet<Il2CppAssets.Scripts.Models.Model>();
                    // Model records come after the arrays and lists, and each type's records
                    // occupy consecutive slots.
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.TowerModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.CircleFootprintModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Upgrades.UpgradePathModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnMonkeyMoneyActivatedModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Audio.SoundModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.PowerProTowerModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateEffectOnSellModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Effects.EffectModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateEffectOnPlaceModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.PlayAnimationIndexModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnTowerPlaceModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnSellModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateEffectOnUpgradeModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.CreateSoundOnUpgradeModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.AbilityModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.ActivateAttackModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.AttackModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Weapons.WeaponModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.SingleEmissionModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Projectiles.ProjectileModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.DamageModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.AgeModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.GenericBehaviors.DisplayModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.CreateEffectOnAbilityModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors.CreateSoundOnAbilityModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Filters.FilterMoabModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.SlowModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.DamageUpPerAbilityActivateModifierModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.DamageUpPerAbilityActivateModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.AddFreeTowerAfterRoundsModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions.RandomArcEmissionModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Filters.FilterInvisibleModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.TravelStraitModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors.ProjectileFilterModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.RotateToTargetModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.AttackFilterModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetFirstPrioCamoModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetLastPrioCamoModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetClosePrioCamoModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors.TargetStrongPrioCamoModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.EjectEffectModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.CreateSoundOnProjectileCreatedModel>();
                    this.Create_Model_Records<Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors.WeaponRateMinModel>();

                    // Field pass: each pair of ints is the start slot and count of one type's
                    // records, read in argument order. A type with zero records still has its pair
                    // in the stream, and its setter chain loops zero times.
                    this.Set_v_TowerModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CircleFootprintModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_UpgradePathModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateSoundOnMonkeyMoneyActivatedModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_SoundModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_PowerProTowerModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateEffectOnSellModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_EffectModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateEffectOnPlaceModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_PlayAnimationIndexModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateSoundOnTowerPlaceModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateSoundOnSellModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateEffectOnUpgradeModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateSoundOnUpgradeModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_AbilityModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_ActivateAttackModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_AttackModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_WeaponModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_SingleEmissionModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_ProjectileModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_DamageModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_AgeModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_DisplayModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateEffectOnAbilityModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateSoundOnAbilityModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_FilterMoabModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_SlowModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_DamageUpPerAbilityActivateModifierModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_DamageUpPerAbilityActivateModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_AddFreeTowerAfterRoundsModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_RandomArcEmissionModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_FilterInvisibleModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_TravelStraitModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_ProjectileFilterModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_RotateToTargetModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_AttackFilterModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_TargetFirstPrioCamoModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_TargetLastPrioCamoModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_TargetClosePrioCamoModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_TargetStrongPrioCamoModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_EjectEffectModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_CreateSoundOnProjectileCreatedModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());
                    this.Set_v_WeaponRateMinModel_Fields(this.br.ReadInt32(), this.br.ReadInt32());

                    // Link pass, which runs after every record exists and has its fields set. The
                    // arrays come first, then the Model lists, matching the stream order.
                    this.LinkArray<Il2CppAssets.Scripts.Models.Model>();
                    this.LinkArray<Il2CppAssets.Scripts.Models.Towers.Mods.ApplyModModel>();
                    this.LinkArray<Il2CppAssets.Scripts.Models.Towers.Upgrades.UpgradePathModel>();
                    this.LinkArray<Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.AttackModel>();
                    this.LinkArray<Il2CppAssets.Scripts.Models.Towers.Weapons.WeaponModel>();
                    this.LinkArray<Il2CppAssets.Scripts.Models.Towers.Filters.FilterModel>();
                    this.LinkList<Il2CppAssets.Scripts.Models.Model>();

                    // The last value in the stream is the slot of the tower to return.
                    int mainModelIndex = this.br.ReadInt32();
                    // Checks that no bytes remain. A mismatch is reported through Unity's
                    // assertion logging and the method still returns.
                    UnityEngine.Debug.Assert(this.br.BaseStream.Position == this.br.BaseStream.Length);
                    // The cast throws if that slot does not hold a TowerModel, and index 0 returns
                    // null.
                    return (Il2CppAssets.Scripts.Models.Towers.TowerModel)this.m[mainModelIndex];
                }
            }
        }
    }
}
