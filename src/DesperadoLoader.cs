/*
 * Rebuilds one TowerModel graph from a byte buffer, using the object table m that every helper
 * shares. Load first allocates arrays, lists and uninitialized model objects into consecutive
 * table slots. It then writes each object's scalar fields and its references, which are stored as
 * table indices. Next it fills array and list contents, and finally it returns the object whose
 * index closes the stream. Every object exists before any field is written, so references may
 * point forward or form cycles. The reader br and the counter mIndex are shared state, so the
 * helpers must run in exactly the order the bytes were written: one misplaced read shifts every
 * later value.
 */
using Il2Cpp;

using Il2CppAssets.Scripts.Models;
using Il2CppAssets.Scripts.Models.Audio;
using Il2CppAssets.Scripts.Models.Bloons;
using Il2CppAssets.Scripts.Models.Bloons.Behaviors;
using Il2CppAssets.Scripts.Models.Effects;
using Il2CppAssets.Scripts.Models.Entities;
using Il2CppAssets.Scripts.Models.GenericBehaviors;
using Il2CppAssets.Scripts.Models.Map;
using Il2CppAssets.Scripts.Models.Towers;
using Il2CppAssets.Scripts.Models.Towers.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Abilities.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Attack.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.Behaviors.Emissions;
using Il2CppAssets.Scripts.Models.Towers.Filters;
using Il2CppAssets.Scripts.Models.Towers.Mods;
using Il2CppAssets.Scripts.Models.Towers.Projectiles;
using Il2CppAssets.Scripts.Models.Towers.Projectiles.Behaviors;
using Il2CppAssets.Scripts.Models.Towers.TowerFilters;
using Il2CppAssets.Scripts.Models.Towers.Upgrades;
using Il2CppAssets.Scripts.Models.Towers.Weapons;
using Il2CppAssets.Scripts.Models.Towers.Weapons.Behaviors;
using Il2CppAssets.Scripts.Simulation.SMath;

using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppNinjaKiwi.Common;
using Il2CppSystem.Reflection;
using Il2CppSystem.Runtime.Serialization;
using Il2CppSystem.Collections.Generic;

using BTD_Mod_Helper.Api;
using BTD_Mod_Helper.Extensions;
using System.Collections.Generic;

using System.IO;
using UnityEngine;

namespace UltimateCrosspathing.Loaders;

/// <summary>
/// Reads the tower stored in the bytes resource named below. All helpers share one reader and one
/// slot counter, so they are only meaningful while a Load call is in progress.
/// </summary>
public class DesperadoLoader : ModByteLoader<TowerModel>
{
    /// <summary>
    /// Resource whose bytes are handed to Load; the packed layout inside it must match the exact
    /// call sequence in Load.
    /// </summary>
    protected override string BytesFileName => "Desperados.bytes";

    /// <summary>
    /// Reader over the current buffer. It is null until Load assigns it, which is why every helper
    /// dereferences it with the null-forgiving operator.
    /// </summary>
    BinaryReader? br = null;
    /// <summary>
    /// Next free slot in m. It starts at 1, so slot 0 is never filled and keeps its default null;
    /// any stored reference index of 0 therefore decodes to a null field. Every Create and Read
    /// helper takes slots strictly in call order.
    /// </summary>
    int mIndex = 1;
    /// <summary>
    /// Flags for the GetField lookups below, so that public and non-public fields, instance or
    /// static, are all found by name.
    /// </summary>
    const BindingFlags bindFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>
    /// Fills reference arrays created earlier by CreateArraySet. The stream holds a count n, then
    /// for each array its table slot followed by one element index per entry. The element count is
    /// not stored here because the array's length was already fixed at creation. Example: n = 1,
    /// slot 7 holds an array of length 2, and the indices that follow are 12 and 0, so A[0] = m[12]
    /// and A[1] = null.
    /// </summary>
    private void LinkArray<T>() where T : Il2CppObjectBase
    {
        int n = br!.ReadInt32();
        for (int j = 0; j < n; j++)
        {
            int i = br.ReadInt32();
            // The cast throws InvalidCastException if the slot holds something other than an array
            // of T, which would mean the stream and the call order disagree.
            var A = (Il2CppReferenceArray<T>)m![i];
            for (int k = 0; k < A.Length; k++)
            {
                // Each element index is read inside the loop, so exactly A.Length integers are
                // consumed per array.
                A[k] = (T)(m[br.ReadInt32()]);
            }
        }
    }

    /// <summary>
    /// Same layout as LinkArray, but for lists. The number of element indices is taken from the
    /// list's Capacity, which CreateListSet set to the stored element count. Elements are appended
    /// with Add, so a list that starts empty ends with Capacity items.
    /// </summary>
    private void LinkList<T>() where T : Il2CppObjectBase
    {
        int n = br!.ReadInt32();
        for (int j = 0; j < n; j++)
        {
            int i = br.ReadInt32();
            var L = (Il2CppSystem.Collections.Generic.List<T>)m![i];
            // Capacity, not Count, drives the loop: Count is still 0 at this point because nothing
            // has been added yet.
            for (int k = 0; k < L.Capacity; k++)
            {
                L.Add((T)(m[br.ReadInt32()]));
            }
        }
    }

    /// <summary>
    /// Fills string-keyed dictionaries. For each dictionary the stream holds its slot, an entry
    /// count, then that many pairs of a key string (with no null flag) and a value index.
    /// </summary>
    private void LinkDictionary<T>() where T : Il2CppObjectBase
    {
        int n = br!.ReadInt32();
        for (int j = 0; j < n; j++)
        {
            int i = br.ReadInt32();
            var D = (Il2CppSystem.Collections.Generic.Dictionary<string, T>)m![i];
            int entryCount = br.ReadInt32();
            for (int k = 0; k < entryCount; k++)
            {
                string s = br.ReadString();
                int index = br.ReadInt32();
                // Indexer assignment rather than Add, so a repeated key overwrites the earlier
                // value instead of throwing. An index of 0 stores a null value.
                D[s] = (T)(m[index]);
            }
        }
    }

    /// <summary>
    /// Like LinkDictionary, but keys are not stored. Each value's name becomes its key, so only
    /// value indices follow the entry count. Two values with the same name leave only the last one
    /// in the dictionary, and a null value at index 0 would fail when its name is read.
    /// </summary>
    private void LinkModelDictionary<T>()
        where T : Il2CppAssets.Scripts.Models.Model
    {
        int n = br!.ReadInt32();
        for (int j = 0; j < n; j++)
        {
            int i = br.ReadInt32();
            var D = (Il2CppSystem.Collections.Generic.Dictionary<string, T>)m![i];
            int entryCount = br.ReadInt32();
            for (int k = 0; k < entryCount; k++)
            {
                int index = br.ReadInt32();
                var y = (T)(m[index]);
                // The name comes from the _name field that Set_v_Model_Fields wrote earlier, so
                // this linking must run after the field pass.
                D[y.name] = y;
            }
        }
    }

    /// <summary>
    /// Same stream layout and overwrite-on-duplicate behaviour as LinkDictionary, applied to the
    /// game's SerializableDictionary type.
    /// </summary>
    private void LinkSerializableDictionary<T>() where T : Il2CppObjectBase
    {
        int n = br!.ReadInt32();
        for (int j = 0; j < n; j++)
        {
            int i = br.ReadInt32();
            var D = (Il2CppNinjaKiwi.Common.SerializableDictionary<string, T>)m![i];
            int entryCount = br.ReadInt32();
            for (int k = 0; k < entryCount; k++)
            {
                string s = br.ReadString();
                int index = br.ReadInt32();
                D[s] = (T)(m[index]);
            }
        }
    }

    /// <summary>
    /// SerializableDictionary counterpart of LinkModelDictionary: each key is the value model's
    /// name.
    /// </summary>
    private void LinkModelSerializableDictionary<T>()
        where T : Il2CppAssets.Scripts.Models.Model
    {
        int n = br!.ReadInt32();
        for (int j = 0; j < n; j++)
        {
            int i = br.ReadInt32();
            var D = (Il2CppNinjaKiwi.Common.SerializableDictionary<string, T>)m![i];
            int entryCount = br.ReadInt32();
            for (int k = 0; k < entryCount; k++)
            {
                int index = br.ReadInt32();
                var y = (T)(m[index]);
                D[y.name] = y;
            }
        }
    }

    /// <summary>
    /// Reads n int arrays, each stored as a length followed by its values inline, and places them
    /// in consecutive slots. The count-down loop runs exactly n times and does nothing for n = 0.
    /// These arrays are complete at creation, so no later link step touches them.
    /// </summary>
    private void Read_a_Int32_Array()
    {
        int n = br!.ReadInt32();
        for (int k = n; k-- != 0;)
        {
            int L = br.ReadInt32();
            var a = new Il2CppStructArray<int>(L);
            for (int j = 0; j < a.Length; j++)
            {
                a[j] = br.ReadInt32();
            }
            // mIndex advances once per array, so later helpers receive the slots that follow these
            // arrays.
            m![mIndex++] = a;
        }
    }

    /// <summary>
    /// Reads n string arrays. Each element is preceded by a flag, where true means null and no
    /// string follows. Example: L = 2 with bytes [true] [false] "x" gives { null, "x" }.
    /// </summary>
    private void Read_a_String_Array()
    {
        int n = br!.ReadInt32();
        for (int k = n; k-- != 0;)
        {
            int L = br.ReadInt32();
            var a = new Il2CppStringArray(L);
            for (int j = 0; j < a.Length; j++)
            {
                a[j] = br.ReadBoolean() ? null! : br.ReadString();
            }
            m![mIndex++] = a;
        }
    }

    /// <summary>
    /// Reads n arrays of TargetType values. Each element is built from an id string, which has no
    /// null flag, followed by its actionable flag, in that order.
    /// </summary>
    private void Read_a_TargetType_Array()
    {
        int n = br!.ReadInt32();
        for (int k = n; k-- != 0;)
        {
            int L = br.ReadInt32();
            var a = new Il2CppReferenceArray<TargetType>(L);
            for (int j = 0; j < a.Length; j++)
            {
                // The object initializer evaluates its members in written order, so id is read
                // before isActionable.
                a[j] = new TargetType
                {
                    id = br.ReadString(),
                    isActionable = br.ReadBoolean()
                };
            }
            m![mIndex++] = a;
        }
    }

    /// <summary>
    /// Reads n AreaType arrays as plain managed arrays, converting each stored int to the enum. The
    /// conversion to an Il2Cpp struct array happens only when TowerModel.areaTypes is assigned.
    /// </summary>
    private void Read_a_AreaType_Array()
    {
        int n = br!.ReadInt32();
        for (int k = n; k-- != 0;)
        {
            int L = br.ReadInt32();
            var a = new AreaType[L];
            for (int j = 0; j < a.Length; j++)
            {
                a[j] = (AreaType)br.ReadInt32();
            }
            m![mIndex++] = a;
        }
    }

    /// <summary>
    /// Allocates n empty reference arrays using the stored lengths. Their contents come later from
    /// LinkArray with the same T, and that is the only place their elements are written.
    /// </summary>
    private void CreateArraySet<T>() where T : Il2CppObjectBase
    {
        int n = br!.ReadInt32();
        for (int j = n; j-- != 0;)
        {
            // Each array takes the next slot; the int read here is its length and may be 0.
            m![mIndex++] = new Il2CppReferenceArray<T>(br.ReadInt32());
        }
    }

    /// <summary>
    /// Allocates n empty lists whose capacity is the stored element count. LinkList reads that
    /// capacity back as the number of element indices to consume, so the two must stay paired.
    /// </summary>
    private void CreateListSet<T>() where T : Il2CppObjectBase
    {
        int n = br!.ReadInt32();
        for (int j = n; j-- != 0;)
        {
            m![mIndex++] = new Il2CppSystem.Collections.Generic.List<T>(br.ReadInt32());
        }
    }

    /// <summary>
    /// Allocates n empty dictionaries with the stored capacity as a sizing hint only; entries are
    /// added later by one of the dictionary link helpers.
    /// </summary>
    private void CreateDictionarySet<K, T>()
    {
        int n = br!.ReadInt32();
        for (int j = n; j-- != 0;)
        {
            m![mIndex++] = new Il2CppSystem.Collections.Generic.Dictionary<K, T>(br.ReadInt32());
        }
    }

    /// <summary>
    /// Same as CreateDictionarySet for the game's SerializableDictionary type.
    /// </summary>
    private void CreateSerializableDictionarySet<K, T>()
    {
        int n = br!.ReadInt32();
        for (int j = n; j-- != 0;)
        {
            m![mIndex++] = new Il2CppNinjaKiwi.Common.SerializableDictionary<K, T>(br.ReadInt32());
        }
    }

    /// <summary>
    /// Creates n objects of T without running any constructor, so every field holds its zero or
    /// null default until a Set_v method writes it. Cast&lt;T&gt; gives each one its managed
    /// wrapper type, which the later casts in the setters depend on.
    /// </summary>
    private void Create_Records<T>() where T : Il2CppObjectBase
    {
        int n = br!.ReadInt32();
        // The Il2Cpp type is looked up once and reused for every object in the batch.
        var type = Il2CppType.Of<T>();
        for (int j = 0; j < n; j++)
        {
            m![mIndex++] = FormatterServices.GetUninitializedObject(type).Cast<T>();
        }
    }

    /// <summary>
    /// Same as Create_Records, restricted to Model subclasses. Each call claims one contiguous run
    /// of slots, and the matching Set_v call later receives that run as its start and count.
    /// </summary>
    private void Create_Model_Records<T>()
        where T : Il2CppAssets.Scripts.Models.Model
    {
        int n = br!.ReadInt32();
        var type = Il2CppType.Of<T>();
        for (int j = 0; j < n; j++)
        {
            m![mIndex++] = FormatterServices.GetUninitializedObject(type).Cast<T>();
        }
    }

    /// <summary>
    /// Writes EntityModel fields for objects start to start+count-1. The Model fields for the whole
    /// range are read first, then the entity fields for each object in turn. This matches the
    /// stream's layout of one block per inheritance level.
    /// </summary>
    private void Set_v_EntityModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (EntityModel)m![i + start];
            V.baseId = br!.ReadBoolean() ? null! : br.ReadString();
            // A prefab reference is built from a plain string with no null flag, unlike the
            // nullable text fields.
            V.display = ModContent.CreatePrefabReference(br.ReadString());
            // At this point the behaviors array exists but holds only nulls; LinkArray fills it at
            // the end of Load.
            V.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
            V.radius = br.ReadSingle();
        }
    }

    /// <summary>
    /// Root of every setter chain. It reads four values per object: the type index, the tower flag,
    /// the index of the childDependants list, and the name with its null flag. Every derived setter
    /// calls this first, directly or through its base.
    /// </summary>
    private void Set_v_Model_Fields(int start, int count)
    {
        for (int i = 0; i < count; i++)
        {
            var V = (Il2CppAssets.Scripts.Models.Model)m![i + start];
            V.runtimeTypeIndex = br!.ReadInt32();
            V.isTower = br.ReadBoolean();
            V.childDependants = (Il2CppSystem.Collections.Generic.List<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
            // Interning makes equal names share a single string instance. The name is also the key
            // used by the model-dictionary link helpers.
            V._name = br.ReadBoolean() ? null! : string.Intern(br.ReadString());
        }
    }

    /// <summary>
    /// Longest record in the stream. After the Model and EntityModel blocks for the range, it reads
    /// these fields per tower in exactly this order. Inserting, removing or reordering any line
    /// misaligns every read that follows, including those of all later Set_v calls.
    /// </summary>
    private void Set_v_TowerModel_Fields(int start, int count)
    {
        Set_v_EntityModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TowerModel)m![i + start];
            V.cost = br!.ReadSingle();
            V.range = br.ReadSingle();
            V.ignoreBlockers = br.ReadBoolean();
            V.isGlobalRange = br.ReadBoolean();
            V.tier = br.ReadInt32();
            // Refers to an int array built by Read_a_Int32_Array; an index of 0 leaves tiers null.
            V.tiers = (Il2CppStructArray<int>)m[br.ReadInt32()];
            V.towerSet = (Il2CppAssets.Scripts.Models.TowerSets.TowerSet)br.ReadInt32();
            V.towerTheme = br.ReadBoolean() ? null! : br.ReadString();
            // Sprite and prefab references are read as bare strings, so each one always consumes a
            // string, even when it is empty.
            V.icon = ModContent.CreateSpriteReference(br.ReadString());
            V.icon3D = ModContent.CreatePrefabReference(br.ReadString());
            V.portrait = ModContent.CreateSpriteReference(br.ReadString());
            V.instaIcon = ModContent.CreateSpriteReference(br.ReadString());
            // The slot holds a managed AreaType array from Read_a_AreaType_Array. The inner cast
            // unwraps it from object, and the outer one converts it to the Il2Cpp struct array
            // that the field expects.
            V.areaTypes = (Il2CppStructArray<AreaType>)(AreaType[])m[br.ReadInt32()];
            // Points at a reference array whose ApplyModModel elements are filled by
            // LinkArray<ApplyModModel>.
            V.mods = (Il2CppReferenceArray<ApplyModModel>)m[br.ReadInt32()];
            V.ignoreTowerForSelection = br.ReadBoolean();
            V.footprint = (FootprintModel)m[br.ReadInt32()];
            V.dontDisplayUpgrades = br.ReadBoolean();
            V.emoteSpriteSmall = ModContent.CreateSpriteReference(br.ReadString());
            V.emoteSpriteLarge = ModContent.CreateSpriteReference(br.ReadString());
            V.doesntRotate = br.ReadBoolean();
            V.hideInfoButton = br.ReadBoolean();
            V.bonusSelectionRadius = br.ReadSingle();
            V.upgrades = (Il2CppReferenceArray<UpgradePathModel>)m[br.ReadInt32()];
            // Refers to a string array from Read_a_String_Array, whose elements may include nulls.
            V.appliedUpgrades = (Il2CppStringArray)m[br.ReadInt32()];
            V.targetTypes = (Il2CppReferenceArray<TargetType>)m[br.ReadInt32()];
            // A direct object reference rather than an array; a stored 0 makes paragonUpgrade
            // null.
            V.paragonUpgrade = (UpgradePathModel)m[br.ReadInt32()];
            V.isSubTower = br.ReadBoolean();
            V.isBakable = br.ReadBoolean();
            V.powerName = br.ReadBoolean() ? null! : br.ReadString();
            V.showPowerTowerBuffs = br.ReadBoolean();
            V.animationSpeed = br.ReadSingle();
            V.towerSelectionMenuThemeId = br.ReadBoolean() ? null! : br.ReadString();
            V.secondarySelectionMenu = ModContent.CreatePrefabReference(br.ReadString());
            V.ignoreCoopAreas = br.ReadBoolean();
            V.ignoreAreaChanges = br.ReadBoolean();
            V.canAlwaysBeSold = br.ReadBoolean();
            V.blockSelling = br.ReadBoolean();
            V.isParagon = br.ReadBoolean();
            V.ignoreMaxSellPercent = br.ReadBoolean();
            V.isStunned = br.ReadBoolean();
            V.ignoreStun = br.ReadBoolean();
            V.isPrimedForRedeploy = br.ReadBoolean();
            V.geraldoItemName = br.ReadBoolean() ? null! : br.ReadString();
            V.sellbackModifierAdd = br.ReadSingle();
            V.skinName = br.ReadBoolean() ? null! : br.ReadString();
            V.dontAddMutatorsFromParent = br.ReadBoolean();
            V.showBuffs = br.ReadBoolean();
            V.destroyTowerOnRedistribution = br.ReadBoolean();
            V.displayScale = br.ReadSingle();
            V.useAirUnitHeight = br.ReadBoolean();
            V.isTransformedTower = br.ReadBoolean();
            V.cantBeStunned = br.ReadBoolean();
            V.cantBeFrozen = br.ReadBoolean();
            V.frontierId = br.ReadInt32();
        }
    }

    /// <summary>
    /// Model fields first, then two nullable strings per object, each with its own null flag.
    /// </summary>
    private void Set_v_ApplyModModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (ApplyModModel)m![i + start];
            V.mod = br!.ReadBoolean() ? null! : br.ReadString();
            V.target = br.ReadBoolean() ? null! : br.ReadString();
        }
    }

    /// <summary>
    /// Reads the TowerBehaviorModel chain first, then three placement flags per object.
    /// </summary>
    private void Set_v_FootprintModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (FootprintModel)m![i + start];
            V.doesntBlockTowerPlacement = br!.ReadBoolean();
            V.ignoresPlacementCheck = br.ReadBoolean();
            V.ignoresTowerOverlap = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Adds no bytes of its own. It only forwards the range to EntityBehaviorModel, so that every
    /// tower behaviour still carries its Model block before its own fields. The loop just casts
    /// each slot.
    /// </summary>
    private void Set_v_TowerBehaviorModel_Fields(int start, int count)
    {
        Set_v_EntityBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TowerBehaviorModel)m![i + start];
        }
    }

    /// <summary>
    /// Also adds no bytes; it exists so the behaviour chains reach Set_v_Model_Fields with the same
    /// range.
    /// </summary>
    private void Set_v_EntityBehaviorModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (EntityBehaviorModel)m![i + start];
        }
    }

    /// <summary>
    /// The full chain for one object runs Model, then the empty entity and tower behaviour levels,
    /// then the three footprint flags, and finally radius.
    /// </summary>
    private void Set_v_CircleFootprintModel_Fields(int start, int count)
    {
        Set_v_FootprintModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CircleFootprintModel)m![i + start];
            V.radius = br!.ReadSingle();
        }
    }

    /// <summary>
    /// Two nullable strings per object, read after the Model block.
    /// </summary>
    private void Set_v_UpgradePathModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (UpgradePathModel)m![i + start];
            V.tower = br!.ReadBoolean() ? null! : br.ReadString();
            V.upgrade = br.ReadBoolean() ? null! : br.ReadString();
        }
    }

    /// <summary>
    /// Reads the effect reference and then the air-unit flag. The referenced EffectModel receives
    /// its own fields in a separate pass, so the index may point at an object whose fields are not
    /// yet set.
    /// </summary>
    private void Set_v_CreateEffectOnPlaceModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CreateEffectOnPlaceModel)m![i + start];
            V.effectModel = (EffectModel)m[br!.ReadInt32()];
            V.createOnAirUnit = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Effect records: a prefab reference, scale, lifespan, a fullscreen mode stored as an int, and
    /// six flags, in that order.
    /// </summary>
    private void Set_v_EffectModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (EffectModel)m![i + start];
            V.assetId = ModContent.CreatePrefabReference(br!.ReadString());
            V.scale = br.ReadSingle();
            V.lifespan = br.ReadSingle();
            // The enum is stored as a 4-byte int and cast directly, without range checking.
            V.fullscreen = (Fullscreen)br.ReadInt32();
            V.useCenterPosition = br.ReadBoolean();
            V.useTransformPosition = br.ReadBoolean();
            V.useTransfromRotation = br.ReadBoolean();
            V.destroyOnTransformDestroy = br.ReadBoolean();
            V.alwaysUseAge = br.ReadBoolean();
            V.useRoundTime = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Nine sound references in fixed order, from sound through sound8; any of them may be 0 and so
    /// null.
    /// </summary>
    private void Set_v_CreateSoundOnUpgradeModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CreateSoundOnUpgradeModel)m![i + start];
            V.sound = (SoundModel)m[br!.ReadInt32()];
            V.sound1 = (SoundModel)m[br.ReadInt32()];
            V.sound2 = (SoundModel)m[br.ReadInt32()];
            V.sound3 = (SoundModel)m[br.ReadInt32()];
            V.sound4 = (SoundModel)m[br.ReadInt32()];
            V.sound5 = (SoundModel)m[br.ReadInt32()];
            V.sound6 = (SoundModel)m[br.ReadInt32()];
            V.sound7 = (SoundModel)m[br.ReadInt32()];
            V.sound8 = (SoundModel)m[br.ReadInt32()];
        }
    }

    /// <summary>
    /// Each sound holds only an audio clip reference, built from a bare string after the Model
    /// block.
    /// </summary>
    private void Set_v_SoundModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (SoundModel)m![i + start];
            V.assetId = ModContent.CreateAudioClipReference(br!.ReadString());
        }
    }

    /// <summary>
    /// One sound reference per object after the tower behaviour chain.
    /// </summary>
    private void Set_v_CreateSoundOnSellModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CreateSoundOnSellModel)m![i + start];
            V.sound = (SoundModel)m[br!.ReadInt32()];
        }
    }

    /// <summary>
    /// One effect reference per object after the tower behaviour chain.
    /// </summary>
    private void Set_v_CreateEffectOnSellModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CreateEffectOnSellModel)m![i + start];
            V.effectModel = (EffectModel)m[br!.ReadInt32()];
        }
    }

    /// <summary>
    /// Twelve sound references, then three pairs of nullable tower type and skin strings, then the
    /// reaction delay as a float.
    /// </summary>
    private void Set_v_CreateSoundOnTowerPlaceModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CreateSoundOnTowerPlaceModel)m![i + start];
            V.sound1 = (SoundModel)m[br!.ReadInt32()];
            V.sound2 = (SoundModel)m[br.ReadInt32()];
            V.waterSound1 = (SoundModel)m[br.ReadInt32()];
            V.waterSound2 = (SoundModel)m[br.ReadInt32()];
            V.heroSound1 = (SoundModel)m[br.ReadInt32()];
            V.heroSound2 = (SoundModel)m[br.ReadInt32()];
            V.reactSound1 = (SoundModel)m[br.ReadInt32()];
            V.reactSoundAlt1 = (SoundModel)m[br.ReadInt32()];
            V.reactSound2 = (SoundModel)m[br.ReadInt32()];
            V.reactSoundAlt2 = (SoundModel)m[br.ReadInt32()];
            V.reactSound3 = (SoundModel)m[br.ReadInt32()];
            V.reactSoundAlt3 = (SoundModel)m[br.ReadInt32()];
            V.towerType1 = br.ReadBoolean() ? null! : br.ReadString();
            V.towerSkin1 = br.ReadBoolean() ? null! : br.ReadString();
            V.towerType2 = br.ReadBoolean() ? null! : br.ReadString();
            V.towerSkin2 = br.ReadBoolean() ? null! : br.ReadString();
            V.towerType3 = br.ReadBoolean() ? null! : br.ReadString();
            V.towerSkin3 = br.ReadBoolean() ? null! : br.ReadString();
            V.reactDelay = br.ReadSingle();
        }
    }

    /// <summary>
    /// Same layout as CreateEffectOnPlaceModel: an effect reference followed by the air-unit flag.
    /// </summary>
    private void Set_v_CreateEffectOnUpgradeModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CreateEffectOnUpgradeModel)m![i + start];
            V.effectModel = (EffectModel)m[br!.ReadInt32()];
            V.createOnAirUnit = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Intermediate level that adds one float after the tower behaviour chain. Vigilante records
    /// read it before their own fields.
    /// </summary>
    private void Set_v_TowerBehaviorWithAbilityCooldownScaleModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TowerBehaviorWithAbilityCooldownScaleModel)m![i + start];
            V.abilityCooldownScale = br!.ReadSingle();
        }
    }

    /// <summary>
    /// After the cooldown scale, reads buff strengths as floats, durations as frame counts in ints,
    /// then display and text fields and a leak value modifier.
    /// </summary>
    private void Set_v_VigilanteTowerBehaviorModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorWithAbilityCooldownScaleModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (VigilanteTowerBehaviorModel)m![i + start];
            V.loseLifeAttackSpeedBuff = br!.ReadSingle();
            V.loseLifeRangeBuff = br.ReadSingle();
            V.loseLifeBuffDurationFrames = br.ReadInt32();
            V.loseLifeBuffCooldownFrames = br.ReadInt32();
            V.buffLocsName = br.ReadBoolean() ? null! : br.ReadString();
            V.buffDisplay = ModContent.CreatePrefabReference(br.ReadString());
            V.oneHealthHighestBloon = br.ReadBoolean() ? null! : br.ReadString();
            V.bloonLeakValueModifier = br.ReadSingle();
        }
    }

    /// <summary>
    /// Two nullable names, then stacking settings and display flags.
    /// </summary>
    private void Set_v_BuffIndicatorModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (BuffIndicatorModel)m![i + start];
            V.buffName = br!.ReadBoolean() ? null! : br.ReadString();
            V.iconName = br.ReadBoolean() ? null! : br.ReadString();
            V.stackable = br.ReadBoolean();
            V.maxStackSize = br.ReadInt32();
            V.globalRange = br.ReadBoolean();
            V.onlyShowBuffIfMutated = br.ReadBoolean();
            V.dontShowX = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Reads the weapon and behaviour array indices, range, a single target provider reference, a
    /// 3D offset, and then the flags. The arrays are filled later by LinkArray.
    /// </summary>
    private void Set_v_AttackModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (AttackModel)m![i + start];
            V.weapons = (Il2CppReferenceArray<WeaponModel>)m[br!.ReadInt32()];
            V.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
            V.range = br.ReadSingle();
            // The target provider is one object, which may be any of the target supplier records
            // created earlier.
            V.targetProvider = (TargetSupplierModel)m[br.ReadInt32()];
            V.offsetX = br.ReadSingle();
            V.offsetY = br.ReadSingle();
            V.offsetZ = br.ReadSingle();
            V.attackThroughWalls = br.ReadBoolean();
            V.fireWithoutTarget = br.ReadBoolean();
            V.framesBeforeRetarget = br.ReadInt32();
            V.addsToSharedGrid = br.ReadBoolean();
            V.sharedGridRange = br.ReadSingle();
            V.drawRangeCircle = br.ReadBoolean();
            V.disableOnCreate = br.ReadBoolean();
            V.fixedRange = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Weapon records. Three of the fields are written through Il2Cpp reflection with boxed floats
    /// instead of by direct assignment. Their FieldInfo objects are looked up once before the loop,
    /// but their values are still read in stream sequence.
    /// </summary>
    private void Set_v_WeaponModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        var type = Il2CppType.Of<WeaponModel>();
        var animationOffset_Field = type.GetField("animationOffset", bindFlags);
        var rate_Field = type.GetField("rate", bindFlags);
        var customStartCooldown_Field = type.GetField("customStartCooldown", bindFlags);
        for (int i = 0; i < count; i++)
        {
            var V = (WeaponModel)m![i + start];
            V.animation = br!.ReadInt32();
            // animationOffset sits between animation and emission in the stream; moving this line
            // changes which bytes every later field receives.
            animationOffset_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            V.emission = (EmissionModel)m[br.ReadInt32()];
            V.ejectX = br.ReadSingle();
            V.ejectY = br.ReadSingle();
            V.ejectZ = br.ReadSingle();
            V.projectile = (ProjectileModel)m[br.ReadInt32()];
            V.fireWithoutTarget = br.ReadBoolean();
            V.fireBetweenRounds = br.ReadBoolean();
            V.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
            // rate is read after the behaviors index, and customStartCooldown follows two flags
            // later.
            rate_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            V.useAttackPosition = br.ReadBoolean();
            V.startInCooldown = br.ReadBoolean();
            customStartCooldown_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            V.animateOnMainAttack = br.ReadBoolean();
            V.storeTargetOnAnimationStart = br.ReadBoolean();
            V.isStunned = br.ReadBoolean();
            V.modelName = br.ReadBoolean() ? null! : br.ReadString();
        }
    }

    /// <summary>
    /// Shared emission level: one index per object pointing at an EmissionBehaviorModel array that
    /// LinkArray fills.
    /// </summary>
    private void Set_v_EmissionModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (EmissionModel)m![i + start];
            V.behaviors = (Il2CppReferenceArray<EmissionBehaviorModel>)m[br!.ReadInt32()];
        }
    }

    /// <summary>
    /// No extra bytes beyond the emission level.
    /// </summary>
    private void Set_v_InstantDamageEmissionModel_Fields(int start, int count)
    {
        Set_v_EmissionModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (InstantDamageEmissionModel)m![i + start];
        }
    }

    /// <summary>
    /// Projectile records. checkCollisionInterval is written by reflection in the middle of the
    /// sequence, while every other field is assigned directly.
    /// </summary>
    private void Set_v_ProjectileModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        var type = Il2CppType.Of<ProjectileModel>();
        var checkCollisionInterval_Field = type.GetField("checkCollisionInterval", bindFlags);
        for (int i = 0; i < count; i++)
        {
            var V = (ProjectileModel)m![i + start];
            V.display = ModContent.CreatePrefabReference(br!.ReadString());
            V.id = br.ReadBoolean() ? null! : br.ReadString();
            V.maxPierce = br.ReadSingle();
            V.pierce = br.ReadSingle();
            V.scale = br.ReadSingle();
            V.ignoreBlockers = br.ReadBoolean();
            V.usePointCollisionWithBloons = br.ReadBoolean();
            V.canCollisionBeBlockedByMapLos = br.ReadBoolean();
            // Both filters and behaviors are arrays filled only in the final link pass.
            V.filters = (Il2CppReferenceArray<FilterModel>)m[br.ReadInt32()];
            V.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
            // An int array from Read_a_Int32_Array, which is already complete.
            V.collisionPasses = (Il2CppStructArray<int>)m[br.ReadInt32()];
            V.canCollideWithBloons = br.ReadBoolean();
            V.radius = br.ReadSingle();
            V.vsBlockerRadius = br.ReadSingle();
            V.hasDamageModifiers = br.ReadBoolean();
            V.dontUseCollisionChecker = br.ReadBoolean();
            checkCollisionInterval_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            V.ignoreNonTargetable = br.ReadBoolean();
            V.ignorePierceExhaustion = br.ReadBoolean();
            V.saveId = br.ReadBoolean() ? null! : br.ReadString();
            // Optional display model reference; 0 leaves it null.
            V.displayModel = (DisplayModel)m[br.ReadInt32()];
            V.cantCreateSubProjectiles = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Filter base level with no bytes of its own beyond the Model block.
    /// </summary>
    private void Set_v_FilterModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (FilterModel)m![i + start];
        }
    }

    /// <summary>
    /// After the Model block, one flag per object.
    /// </summary>
    private void Set_v_FilterAllExceptTargetModel_Fields(int start, int count)
    {
        Set_v_FilterModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (FilterAllExceptTargetModel)m![i + start];
            V.cantbePaused = br!.ReadBoolean();
        }
    }

    /// <summary>
    /// Shared by every projectile behaviour chain. It reads one collisionPass int per object after
    /// the Model block, because the entity behaviour level adds nothing.
    /// </summary>
    private void Set_v_ProjectileBehaviorModel_Fields(int start, int count)
    {
        Set_v_EntityBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (ProjectileBehaviorModel)m![i + start];
            V.collisionPass = br!.ReadInt32();
        }
    }

    /// <summary>
    /// Damage amount and cap as floats, three flags, two immunity values stored as ints and cast to
    /// BloonProperties, and two more flags.
    /// </summary>
    private void Set_v_DamageModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (DamageModel)m![i + start];
            V.damage = br!.ReadSingle();
            V.maxDamage = br.ReadSingle();
            V.distributeToChildren = br.ReadBoolean();
            V.overrideDistributeBlocker = br.ReadBoolean();
            V.createPopEffect = br.ReadBoolean();
            V.immuneBloonProperties = (Il2Cpp.BloonProperties)br.ReadInt32();
            V.immuneBloonPropertiesOriginal = (Il2Cpp.BloonProperties)br.ReadInt32();
            V.ignoreImmunityDestroy = br.ReadBoolean();
            V.ignoreDamageMultipliers = br.ReadBoolean();
        }
    }

    /// <summary>
    /// One filter array index per object after collisionPass.
    /// </summary>
    private void Set_v_ProjectileFilterModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (ProjectileFilterModel)m![i + start];
            V.filters = (Il2CppReferenceArray<FilterModel>)m[br!.ReadInt32()];
        }
    }

    /// <summary>
    /// Three flags per object after collisionPass.
    /// </summary>
    private void Set_v_InstantModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (InstantModel)m![i + start];
            V.destroyIfInvalid = br!.ReadBoolean();
            V.ignoreTargetZ = br.ReadBoolean();
            V.dontFollowTarget = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Display records: prefab, layer, position, scale, rotation flag, animation change list,
    /// reveal delay, category and two flags.
    /// </summary>
    private void Set_v_DisplayModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (DisplayModel)m![i + start];
            V.display = ModContent.CreatePrefabReference(br!.ReadString());
            V.layer = br.ReadInt32();
            // C# evaluates constructor arguments left to right, so the three floats are consumed
            // as x, y and z in that order.
            V.positionOffset = new Il2CppAssets.Scripts.Simulation.SMath.Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
            V.scale = br.ReadSingle();
            V.ignoreRotation = br.ReadBoolean();
            // Points at a list slot; when nonzero, LinkList fills that list at the end of Load.
            V.animationChanges = (Il2CppSystem.Collections.Generic.List<AnimationChange>)m[br.ReadInt32()];
            V.delayedReveal = br.ReadSingle();
            // Unlike the other enums, category is stored as a 2-byte unsigned value.
            V.category = (Il2CppAssets.Scripts.Models.GenericBehaviors.DisplayCategory)br.ReadUInt16();
            V.isAnimationPaused = br.ReadBoolean();
            V.lockDisplayDelayModification = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Weapon behaviour base level; it adds no bytes beyond the Model block.
    /// </summary>
    private void Set_v_WeaponBehaviorModel_Fields(int start, int count)
    {
        Set_v_EntityBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (WeaponBehaviorModel)m![i + start];
        }
    }

    /// <summary>
    /// An effect reference, then lifespan, a fullscreen mode stored as an int, and four flags.
    /// </summary>
    private void Set_v_EjectEffectModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (EjectEffectModel)m![i + start];
            V.effectModel = (EffectModel)m[br!.ReadInt32()];
            V.lifespan = br.ReadSingle();
            V.fullscreen = (Fullscreen)br.ReadInt32();
            V.rotateToWeapon = br.ReadBoolean();
            V.useEjectPoint = br.ReadBoolean();
            V.useEmittedFrom = br.ReadBoolean();
            V.useMainAttackRotation = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Burst interval as both a float and a frame count, then the shot count and one flag.
    /// </summary>
    private void Set_v_BurstWeaponBehaviorModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (BurstWeaponBehaviorModel)m![i + start];
            V.interval = br!.ReadSingle();
            V.intervalFrames = br.ReadInt32();
            V.count = br.ReadInt32();
            V.alwaysEmptyClip = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Crit bonus values and chance as floats, then a display prefab and an optional sound
    /// reference.
    /// </summary>
    private void Set_v_CritRollModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CritRollModel)m![i + start];
            V.damageAdditive = br!.ReadSingle();
            V.damageMultiplier = br.ReadSingle();
            V.chance = br.ReadSingle();
            V.display = ModContent.CreatePrefabReference(br.ReadString());
            V.critSound = (SoundModel)m[br.ReadInt32()];
        }
    }

    /// <summary>
    /// Reads the full CritRollModel block for the range first, then one float per object.
    /// </summary>
    private void Set_v_CritRollWithDistanceModel_Fields(int start, int count)
    {
        Set_v_CritRollModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CritRollWithDistanceModel)m![i + start];
            V.bonusPerDistance = br!.ReadSingle();
        }
    }

    /// <summary>
    /// Four float tuning values, a display prefab, then two nullable text names.
    /// </summary>
    private void Set_v_VagrantWeaponBehaviorModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (VagrantWeaponBehaviorModel)m![i + start];
            V.noTowersRateBonus = br!.ReadSingle();
            V.towerRangeBonusReduction = br.ReadSingle();
            V.bloonInRangeAttackSpeedBuff = br.ReadSingle();
            V.maxBloonAttackSpeedBuff = br.ReadSingle();
            V.buffDisplay = ModContent.CreatePrefabReference(br.ReadString());
            V.buffLocsName = br.ReadBoolean() ? null! : br.ReadString();
            V.buffLocsFullName = br.ReadBoolean() ? null! : br.ReadString();
        }
    }

    /// <summary>
    /// Attack behaviour base level with no bytes of its own.
    /// </summary>
    private void Set_v_AttackBehaviorModel_Fields(int start, int count)
    {
        Set_v_EntityBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (AttackBehaviorModel)m![i + start];
        }
    }

    /// <summary>
    /// Rotation settings: two flags, a third flag, an int rotation, then three more flags.
    /// </summary>
    private void Set_v_RotateToTargetModel_Fields(int start, int count)
    {
        Set_v_AttackBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (RotateToTargetModel)m![i + start];
            V.onlyRotateDuringThrow = br!.ReadBoolean();
            V.useThrowMarkerHeight = br.ReadBoolean();
            V.rotateOnlyOnThrow = br.ReadBoolean();
            // additionalRotation is stored as an int, not a float like the other angle-like
            // values.
            V.additionalRotation = br.ReadInt32();
            V.rotateTower = br.ReadBoolean();
            V.useMainAttackRotation = br.ReadBoolean();
            V.ignoreMainAttackIfPaused = br.ReadBoolean();
        }
    }

    /// <summary>
    /// One filter array index per object after the empty attack behaviour level.
    /// </summary>
    private void Set_v_AttackFilterModel_Fields(int start, int count)
    {
        Set_v_AttackBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (AttackFilterModel)m![i + start];
            V.filters = (Il2CppReferenceArray<FilterModel>)m[br!.ReadInt32()];
        }
    }

    /// <summary>
    /// Two flags per object after the Model block.
    /// </summary>
    private void Set_v_FilterInvisibleModel_Fields(int start, int count)
    {
        Set_v_FilterModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (FilterInvisibleModel)m![i + start];
            V.isActive = br!.ReadBoolean();
            V.ignoreBroadPhase = br.ReadBoolean();
        }
    }

    /// <summary>
    /// One nullable attack name per object.
    /// </summary>
    private void Set_v_FilterIfAttackHasTargetModel_Fields(int start, int count)
    {
        Set_v_FilterModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (FilterIfAttackHasTargetModel)m![i + start];
            V.attackName = br!.ReadBoolean() ? null! : br.ReadString();
        }
    }

    /// <summary>
    /// The chain runs Model, isOnSubTower from TargetSupplierModel, cantPrioritiseCamoOverride from
    /// TargetCamoModel, and then these three flags. Each level finishes reading for the whole range
    /// before the next level starts.
    /// </summary>
    private void Set_v_TargetDesperadoModel_Fields(int start, int count)
    {
        Set_v_TargetCamoModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TargetDesperadoModel)m![i + start];
            V.isSelectable = br!.ReadBoolean();
            V.canTargetMarked = br.ReadBoolean();
            V.canPrioritiseCamo = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Reads the supplier level for the range, then one flag per object.
    /// </summary>
    private void Set_v_TargetCamoModel_Fields(int start, int count)
    {
        Set_v_TargetSupplierModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TargetCamoModel)m![i + start];
            V.cantPrioritiseCamoOverride = br!.ReadBoolean();
        }
    }

    /// <summary>
    /// Reads nothing for the attack behaviour level, so after the Model block each object
    /// contributes a single flag here.
    /// </summary>
    private void Set_v_TargetSupplierModel_Fields(int start, int count)
    {
        Set_v_AttackBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TargetSupplierModel)m![i + start];
            V.isOnSubTower = br!.ReadBoolean();
        }
    }

    /// <summary>
    /// First, last, close and strong variants add no bytes; each only runs the full
    /// TargetDesperadoModel chain on its own slot range.
    /// </summary>
    private void Set_v_TargetDesperadoFirstModel_Fields(int start, int count)
    {
        Set_v_TargetDesperadoModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TargetDesperadoFirstModel)m![i + start];
        }
    }

    private void Set_v_TargetDesperadoLastModel_Fields(int start, int count)
    {
        Set_v_TargetDesperadoModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TargetDesperadoLastModel)m![i + start];
        }
    }

    private void Set_v_TargetDesperadoCloseModel_Fields(int start, int count)
    {
        Set_v_TargetDesperadoModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TargetDesperadoCloseModel)m![i + start];
        }
    }

    private void Set_v_TargetDesperadoStrongModel_Fields(int start, int count)
    {
        Set_v_TargetDesperadoModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TargetDesperadoStrongModel)m![i + start];
        }
    }

    /// <summary>
    /// After the emission level: angle, count, start offset, a speed multiplier flag with its min
    /// and max, eject randomness and a rotation flag.
    /// </summary>
    private void Set_v_RandomEmissionModel_Fields(int start, int count)
    {
        Set_v_EmissionModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (RandomEmissionModel)m![i + start];
            V.angle = br!.ReadSingle();
            V.count = br.ReadInt32();
            V.startOffset = br.ReadSingle();
            V.useSpeedMultiplier = br.ReadBoolean();
            V.speedMultiplierMin = br.ReadSingle();
            V.speedMultiplierMax = br.ReadSingle();
            V.ejectPointRandomness = br.ReadSingle();
            V.useMainAttackRotation = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Both speed and lifespan are written by reflection, in that order, after collisionPass.
    /// </summary>
    private void Set_v_TravelStraitModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        var type = Il2CppType.Of<TravelStraitModel>();
        var speed_Field = type.GetField("speed", bindFlags);
        var lifespan_Field = type.GetField("lifespan", bindFlags);
        for (int i = 0; i < count; i++)
        {
            var V = (TravelStraitModel)m![i + start];
            speed_Field.SetValue(V, br!.ReadSingle().ToIl2Cpp());
            lifespan_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
        }
    }

    /// <summary>
    /// Three size-class multipliers, a nullable mutation id, then lifespan through reflection.
    /// </summary>
    private void Set_v_KnockbackModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        var type = Il2CppType.Of<KnockbackModel>();
        var lifespan_Field = type.GetField("lifespan", bindFlags);
        for (int i = 0; i < count; i++)
        {
            var V = (KnockbackModel)m![i + start];
            V.moabMultiplier = br!.ReadSingle();
            V.heavyMultiplier = br.ReadSingle();
            V.lightMultiplier = br.ReadSingle();
            V.mutationId = br.ReadBoolean() ? null! : br.ReadString();
            lifespan_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
        }
    }

    /// <summary>
    /// Offset and rotation as four floats after the empty weapon behaviour level.
    /// </summary>
    private void Set_v_ThrowMarkerOffsetModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (ThrowMarkerOffsetModel)m![i + start];
            V.ejectX = br!.ReadSingle();
            V.ejectY = br.ReadSingle();
            V.ejectZ = br.ReadSingle();
            V.rotation = br.ReadSingle();
        }
    }

    /// <summary>
    /// Line emission records. Most fields are direct, but effectAtEndRate is written through
    /// reflection between the start effect and the tower position flag. The projectile and emission
    /// references may point at any records created in the first phase.
    /// </summary>
    private void Set_v_LineProjectileEmissionModel_Fields(int start, int count)
    {
        Set_v_EmissionModel_Fields(start, count);
        var type = Il2CppType.Of<LineProjectileEmissionModel>();
        var effectAtEndRate_Field = type.GetField("effectAtEndRate", bindFlags);
        for (int i = 0; i < count; i++)
        {
            var V = (LineProjectileEmissionModel)m![i + start];
            V.useTargetAsEndPoint = br!.ReadBoolean();
            // Refers to an AssetPathModel slot whose assetPath is written by its own setter later
            // in Load.
            V.displayPath = (AssetPathModel)m[br.ReadInt32()];
            V.displayLength = br.ReadSingle();
            V.displayLifetime = br.ReadSingle();
            V.ignoreBlockers = br.ReadBoolean();
            V.effectAtEndModel = (EffectModel)m[br.ReadInt32()];
            V.effectAtStartModel = (EffectModel)m[br.ReadInt32()];
            effectAtEndRate_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            V.dontUseTowerPosition = br.ReadBoolean();
            V.useTowerRotation = br.ReadBoolean();
            V.useLengthSpeed = br.ReadBoolean();
            V.lengthSpeed = br.ReadSingle();
            V.lengthPerFrame = br.ReadSingle();
            V.projectileInitialHitModel = (ProjectileModel)m[br.ReadInt32()];
            V.projectileAtEndModel = (ProjectileModel)m[br.ReadInt32()];
            V.emissionAtEndModel = (EmissionModel)m[br.ReadInt32()];
            V.endProjectileSharesPierce = br.ReadBoolean();
            V.effectAtCollision = (EffectModel)m[br.ReadInt32()];
            V.maxCollisionEffects = br.ReadInt32();
            V.emitFromTarget = br.ReadBoolean();
            V.emitFromTargetLength = br.ReadSingle();
        }
    }

    /// <summary>
    /// Damage modifier base level; it adds nothing after collisionPass.
    /// </summary>
    private void Set_v_DamageModifierModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (DamageModifierModel)m![i + start];
        }
    }

    /// <summary>
    /// A single nullable tag and a tag array index, followed by the multiplier and additive amount
    /// and three flags.
    /// </summary>
    private void Set_v_DamageModifierForTagModel_Fields(int start, int count)
    {
        Set_v_DamageModifierModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (DamageModifierForTagModel)m![i + start];
            V.tag = br!.ReadBoolean() ? null! : br.ReadString();
            V.tags = (Il2CppStringArray)m[br.ReadInt32()];
            V.damageMultiplier = br.ReadSingle();
            V.damageAddative = br.ReadSingle();
            V.mustIncludeAllTags = br.ReadBoolean();
            V.applyOverMaxDamage = br.ReadBoolean();
            V.ignoreTag = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Round count, the round-time flag, lifespan through reflection, then an optional bypass
    /// reference. Index 0 leaves the bypass null.
    /// </summary>
    private void Set_v_AgeModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        var type = Il2CppType.Of<AgeModel>();
        var lifespan_Field = type.GetField("lifespan", bindFlags);
        for (int i = 0; i < count; i++)
        {
            var V = (AgeModel)m![i + start];
            V.rounds = br!.ReadInt32();
            V.useRoundTime = br.ReadBoolean();
            lifespan_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            V.endOfRoundClearBypassModel = (EndOfRoundClearBypassModel)m[br.ReadInt32()];
        }
    }

    /// <summary>
    /// One float per object after the empty attack behaviour level.
    /// </summary>
    private void Set_v_AttackMinimumRangeModel_Fields(int start, int count)
    {
        Set_v_AttackBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (AttackMinimumRangeModel)m![i + start];
            V.minimumRange = br!.ReadSingle();
        }
    }

    /// <summary>
    /// Ability records. All direct fields come first. The three reflection-written floats come
    /// last, in the order cooldownSpeedScale, animationOffset, cooldown.
    /// </summary>
    private void Set_v_AbilityModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        var type = Il2CppType.Of<AbilityModel>();
        var cooldownSpeedScale_Field = type.GetField("cooldownSpeedScale", bindFlags);
        var animationOffset_Field = type.GetField("animationOffset", bindFlags);
        var cooldown_Field = type.GetField("cooldown", bindFlags);
        for (int i = 0; i < count; i++)
        {
            var V = (AbilityModel)m![i + start];
            V.modelName = br!.ReadBoolean() ? null! : br.ReadString();
            V.displayName = br.ReadBoolean() ? null! : br.ReadString();
            V.description = br.ReadBoolean() ? null! : br.ReadString();
            V.icon = ModContent.CreateSpriteReference(br.ReadString());
            // Ability behaviours such as TakeAimModel and MarkedToPopModel sit in this array once
            // LinkArray runs.
            V.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Model>)m[br.ReadInt32()];
            V.activateOnPreLeak = br.ReadBoolean();
            V.activateOnLeak = br.ReadBoolean();
            V.addedViaUpgrade = br.ReadBoolean() ? null! : br.ReadString();
            V.livesCost = br.ReadInt32();
            V.maxActivationsPerRound = br.ReadInt32();
            V.maxActivationsPerGame = br.ReadInt32();
            V.animation = br.ReadInt32();
            V.enabled = br.ReadBoolean();
            V.canActivateBetweenRounds = br.ReadBoolean();
            V.resetCooldownOnTierUpgrade = br.ReadBoolean();
            V.activateOnLivesLost = br.ReadBoolean();
            V.sharedCooldown = br.ReadBoolean();
            V.dontShowStacked = br.ReadBoolean();
            V.animateOnMainAttackDisplay = br.ReadBoolean();
            V.additionalCharges = br.ReadInt32();
            V.hideAbilityIfInCooldown = br.ReadBoolean();
            V.startOffCooldown = br.ReadBoolean();
            V.alwaysSetAnimationState = br.ReadBoolean();
            V.rechargeMonkeyMoneyCost = br.ReadInt32();
            V.activateOnRoundEnd = br.ReadBoolean();
            V.restrictAbilityAfterMaxRoundTimer = br.ReadBoolean();
            V.isHidden = br.ReadBoolean();
            cooldownSpeedScale_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            animationOffset_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            cooldown_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
        }
    }

    /// <summary>
    /// Ability behaviour base level with no bytes of its own.
    /// </summary>
    private void Set_v_AbilityBehaviorModel_Fields(int start, int count)
    {
        Set_v_EntityBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (AbilityBehaviorModel)m![i + start];
        }
    }

    /// <summary>
    /// Lifespan in frames, two modifiers, two prefab references, an optional initial effect, three
    /// nullable strings, then an int priority.
    /// </summary>
    private void Set_v_TakeAimModel_Fields(int start, int count)
    {
        Set_v_AbilityBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TakeAimModel)m![i + start];
            V.lifespanFrames = br!.ReadInt32();
            V.rangeModifier = br.ReadSingle();
            V.spreadModifier = br.ReadSingle();
            V.selectionObjectPath = ModContent.CreatePrefabReference(br.ReadString());
            V.buffDisplayPath = ModContent.CreatePrefabReference(br.ReadString());
            V.initialEffect = (EffectModel)m[br.ReadInt32()];
            V.buffLocsName = br.ReadBoolean() ? null! : br.ReadString();
            V.buffIconName = br.ReadBoolean() ? null! : br.ReadString();
            V.immunitiesGranted = br.ReadBoolean() ? null! : br.ReadString();
            V.mutatorPriority = br.ReadInt32();
        }
    }

    /// <summary>
    /// Three sound references per object; any may be 0 and so null.
    /// </summary>
    private void Set_v_CreateSoundOnAbilityModel_Fields(int start, int count)
    {
        Set_v_AbilityBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CreateSoundOnAbilityModel)m![i + start];
            V.sound = (SoundModel)m[br!.ReadInt32()];
            V.heroSound = (SoundModel)m[br.ReadInt32()];
            V.heroSound2 = (SoundModel)m[br.ReadInt32()];
        }
    }

    /// <summary>
    /// Projectile and emission references, then a float cooldown, after collisionPass.
    /// </summary>
    private void Set_v_EmitOnDamageModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (EmitOnDamageModel)m![i + start];
            V.projectile = (ProjectileModel)m[br!.ReadInt32()];
            V.emission = (EmissionModel)m[br.ReadInt32()];
            V.cooldown = br.ReadSingle();
        }
    }

    /// <summary>
    /// Two floats per object after the weapon behaviour level.
    /// </summary>
    private void Set_v_StandoffModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (StandoffModel)m![i + start];
            V.maxRateIncrease = br!.ReadSingle();
            V.rateDecreasePerBloon = br.ReadSingle();
        }
    }

    /// <summary>
    /// Adds one nullable overlay name after collisionPass. AddBehaviorToBloonModel reads this level
    /// before its own fields.
    /// </summary>
    private void Set_v_ProjectileBehaviorWithOverlayModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (ProjectileBehaviorWithOverlayModel)m![i + start];
            V.overlayType = br!.ReadBoolean() ? null! : br.ReadString();
        }
    }

    /// <summary>
    /// The chain is Model, then collisionPass, then the overlay name, then these fields. lifespan
    /// is written through reflection in the middle. filter and filters are separate references, and
    /// behaviors points at a BloonBehaviorModel array filled by LinkArray.
    /// </summary>
    private void Set_v_AddBehaviorToBloonModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorWithOverlayModel_Fields(start, count);
        var type = Il2CppType.Of<AddBehaviorToBloonModel>();
        var lifespan_Field = type.GetField("lifespan", bindFlags);
        for (int i = 0; i < count; i++)
        {
            var V = (AddBehaviorToBloonModel)m![i + start];
            V.mutationId = br!.ReadBoolean() ? null! : br.ReadString();
            V.layers = br.ReadInt32();
            lifespan_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            V.filter = (FilterModel)m[br.ReadInt32()];
            V.filters = (Il2CppReferenceArray<FilterModel>)m[br.ReadInt32()];
            V.behaviors = (Il2CppReferenceArray<Il2CppAssets.Scripts.Models.Bloons.BloonBehaviorModel>)m[br.ReadInt32()];
            V.isUnique = br.ReadBoolean();
            V.lastAppliesFirst = br.ReadBoolean();
            V.collideThisFrame = br.ReadBoolean();
            V.cascadeMutators = br.ReadBoolean();
            V.glueLevel = br.ReadInt32();
            V.applyOnlyIfDamaged = br.ReadBoolean();
            V.stackCount = br.ReadInt32();
            V.dontCopy = br.ReadBoolean();
            // A direct reference to a DamageModel record; its fields may be written before or
            // after this call, because only the slot is needed now.
            V.parentDamageModel = (DamageModel)m[br.ReadInt32()];
            V.chance = br.ReadSingle();
            V.dontRemoveOnBloonDegrade = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Adds no bytes; it forwards to the bloon behaviour level so the tracking subclasses share one
    /// chain.
    /// </summary>
    private void Set_v_BloonBehaviorModelWithTowerTracking_Fields(int start, int count)
    {
        Set_v_BloonBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (BloonBehaviorModelWithTowerTracking)m![i + start];
        }
    }

    /// <summary>
    /// Bloon behaviours derive from Model directly here, skipping the entity behaviour level, so
    /// only the four Model values precede their own fields.
    /// </summary>
    private void Set_v_BloonBehaviorModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (BloonBehaviorModel)m![i + start];
        }
    }

    /// <summary>
    /// Damage and payload count, two immunity values stored as ints, interval through reflection,
    /// display settings, initialDelay through reflection, three flags, a modifier array index and
    /// the fire flag.
    /// </summary>
    private void Set_v_DamageOverTimeModel_Fields(int start, int count)
    {
        Set_v_BloonBehaviorModelWithTowerTracking_Fields(start, count);
        var type = Il2CppType.Of<DamageOverTimeModel>();
        var interval_Field = type.GetField("interval", bindFlags);
        var initialDelay_Field = type.GetField("initialDelay", bindFlags);
        for (int i = 0; i < count; i++)
        {
            var V = (DamageOverTimeModel)m![i + start];
            V.damage = br!.ReadSingle();
            V.payloadCount = br.ReadInt32();
            V.immuneBloonProperties = (Il2Cpp.BloonProperties)br.ReadInt32();
            V.immuneBloonPropertiesOriginal = (Il2Cpp.BloonProperties)br.ReadInt32();
            interval_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            V.displayPath = ModContent.CreatePrefabReference(br.ReadString());
            V.displayLifetime = br.ReadSingle();
            V.triggerImmediate = br.ReadBoolean();
            V.rotateEffectWithBloon = br.ReadBoolean();
            initialDelay_Field.SetValue(V, br.ReadSingle().ToIl2Cpp());
            V.damageOnDestroy = br.ReadBoolean();
            V.overrideDistributionBlocker = br.ReadBoolean();
            V.distributeToChildren = br.ReadBoolean();
            V.damageModifierModels = (Il2CppReferenceArray<DamageModifierModel>)m[br.ReadInt32()];
            V.isFireBased = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Projectile, emission and effect references, then two sound references.
    /// </summary>
    private void Set_v_EmitOnDestroyModel_Fields(int start, int count)
    {
        Set_v_BloonBehaviorModelWithTowerTracking_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (EmitOnDestroyModel)m![i + start];
            V.projectile = (ProjectileModel)m[br!.ReadInt32()];
            V.emission = (EmissionModel)m[br.ReadInt32()];
            V.effectModel = (EffectModel)m[br.ReadInt32()];
            V.sound1 = (SoundModel)m[br.ReadInt32()];
            V.sound2 = (SoundModel)m[br.ReadInt32()];
        }
    }

    /// <summary>
    /// No bytes beyond the emission level.
    /// </summary>
    private void Set_v_SingleEmissionModel_Fields(int start, int count)
    {
        Set_v_EmissionModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (SingleEmissionModel)m![i + start];
        }
    }

    /// <summary>
    /// Support records: a tower filter array index, global and radius settings, display options,
    /// nullable buff names, a stack limit and two flags.
    /// </summary>
    private void Set_v_SupportModel_Fields(int start, int count)
    {
        Set_v_TowerBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (SupportModel)m![i + start];
            V.filters = (Il2CppReferenceArray<TowerFilterModel>)m[br!.ReadInt32()];
            V.isGlobal = br.ReadBoolean();
            V.isCustomRadius = br.ReadBoolean();
            V.customRadius = br.ReadSingle();
            V.appliesToOwningTower = br.ReadBoolean();
            V.showBuffIcon = br.ReadBoolean();
            V.buffLocsName = br.ReadBoolean() ? null! : br.ReadString();
            V.buffIconName = br.ReadBoolean() ? null! : br.ReadString();
            V.maxStackSize = br.ReadInt32();
            V.onlyShowBuffIfMutated = br.ReadBoolean();
            V.onlyAffectParagon = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Adds nothing beyond the full SupportModel block.
    /// </summary>
    private void Set_v_BountyHunterZoneModel_Fields(int start, int count)
    {
        Set_v_SupportModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (BountyHunterZoneModel)m![i + start];
        }
    }

    /// <summary>
    /// One float multiplier per object after the bloon behaviour chain.
    /// </summary>
    private void Set_v_DesperadoMarkModel_Fields(int start, int count)
    {
        Set_v_BloonBehaviorModelWithTowerTracking_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (DesperadoMarkModel)m![i + start];
            V.desperadoDamageMultiplier = br!.ReadSingle();
        }
    }

    /// <summary>
    /// Cash amount and multiplier, an effect prefab, lifespan, then one flag.
    /// </summary>
    private void Set_v_GiveCashOnPopModel_Fields(int start, int count)
    {
        Set_v_BloonBehaviorModelWithTowerTracking_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (GiveCashOnPopModel)m![i + start];
            V.flatCashAmount = br!.ReadSingle();
            V.cashMultiplier = br.ReadSingle();
            V.assetId = ModContent.CreatePrefabReference(br.ReadString());
            V.lifespan = br.ReadSingle();
            V.allowDoubleCash = br.ReadBoolean();
        }
    }

    /// <summary>
    /// One float minimum per object.
    /// </summary>
    private void Set_v_WeaponRateMinModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (WeaponRateMinModel)m![i + start];
            V.min = br!.ReadSingle();
        }
    }

    /// <summary>
    /// A nullable single id, a string array index for several ids, then an inverse flag.
    /// </summary>
    private void Set_v_FilterMutatedTargetModel_Fields(int start, int count)
    {
        Set_v_FilterModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (FilterMutatedTargetModel)m![i + start];
            V.mutationId = br!.ReadBoolean() ? null! : br.ReadString();
            V.mutationIds = (Il2CppStringArray)m[br.ReadInt32()];
            V.inverse = br.ReadBoolean();
        }
    }

    /// <summary>
    /// References to two AttackModel records, one for marking and one for execution, then two frame
    /// counts. These attacks are full records with their own weapon arrays, filled during the link
    /// pass.
    /// </summary>
    private void Set_v_MarkedToPopModel_Fields(int start, int count)
    {
        Set_v_AbilityBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (MarkedToPopModel)m![i + start];
            V.markingAttackModel = (AttackModel)m[br!.ReadInt32()];
            V.executionAttackModel = (AttackModel)m[br.ReadInt32()];
            V.markingTimeFrames = br.ReadInt32();
            V.executionTimeMaxFrames = br.ReadInt32();
        }
    }

    /// <summary>
    /// Adds nothing after collisionPass.
    /// </summary>
    private void Set_v_MarkedToPopProjectileBehaviorModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (MarkedToPopProjectileBehaviorModel)m![i + start];
        }
    }

    /// <summary>
    /// Adds nothing after the Model block.
    /// </summary>
    private void Set_v_FilterMarkedToPopModel_Fields(int start, int count)
    {
        Set_v_FilterModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (FilterMarkedToPopModel)m![i + start];
        }
    }

    /// <summary>
    /// Five sounds and five alternate sounds as references, then three nullable strings.
    /// </summary>
    private void Set_v_CreateSoundOnProjectileCreatedModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CreateSoundOnProjectileCreatedModel)m![i + start];
            V.sound1 = (SoundModel)m[br!.ReadInt32()];
            V.sound2 = (SoundModel)m[br.ReadInt32()];
            V.sound3 = (SoundModel)m[br.ReadInt32()];
            V.sound4 = (SoundModel)m[br.ReadInt32()];
            V.sound5 = (SoundModel)m[br.ReadInt32()];
            V.altSound1 = (SoundModel)m[br.ReadInt32()];
            V.altSound2 = (SoundModel)m[br.ReadInt32()];
            V.altSound3 = (SoundModel)m[br.ReadInt32()];
            V.altSound4 = (SoundModel)m[br.ReadInt32()];
            V.altSound5 = (SoundModel)m[br.ReadInt32()];
            V.type = br.ReadBoolean() ? null! : br.ReadString();
            V.altType = br.ReadBoolean() ? null! : br.ReadString();
            V.projectileId = br.ReadBoolean() ? null! : br.ReadString();
        }
    }

    /// <summary>
    /// Adds nothing beyond the ability behaviour chain.
    /// </summary>
    private void Set_v_ZeroRotationOnAbilityModel_Fields(int start, int count)
    {
        Set_v_AbilityBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (ZeroRotationOnAbilityModel)m![i + start];
        }
    }

    /// <summary>
    /// Projectile and emission references, four flags, then a float chance. The chance is read
    /// regardless of the useChance flag.
    /// </summary>
    private void Set_v_CreateProjectileOnContactModel_Fields(int start, int count)
    {
        Set_v_ProjectileBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (CreateProjectileOnContactModel)m![i + start];
            V.projectile = (ProjectileModel)m[br!.ReadInt32()];
            V.emission = (EmissionModel)m[br.ReadInt32()];
            V.passOnCollidedWith = br.ReadBoolean();
            V.dontCreateAtBloon = br.ReadBoolean();
            V.passOnDirectionToContact = br.ReadBoolean();
            V.useChance = br.ReadBoolean();
            V.chance = br.ReadSingle();
        }
    }

    /// <summary>
    /// One prefab reference per object, read as a bare string.
    /// </summary>
    private void Set_v_AssetPathModel_Fields(int start, int count)
    {
        Set_v_Model_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (AssetPathModel)m![i + start];
            V.assetPath = ModContent.CreatePrefabReference(br!.ReadString());
        }
    }

    /// <summary>
    /// A float bonus, then rangeMax stored as an int.
    /// </summary>
    private void Set_v_BloonDistanceRateBonusModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (BloonDistanceRateBonusModel)m![i + start];
            V.rateBonusPerRange = br!.ReadSingle();
            V.rangeMax = br.ReadInt32();
        }
    }

    /// <summary>
    /// A ThrowMarkerOffsetModel array index, projectile count, a rotation flag, a cone angle and a
    /// spread flag.
    /// </summary>
    private void Set_v_EmissionWithOffsetsModel_Fields(int start, int count)
    {
        Set_v_EmissionModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (EmissionWithOffsetsModel)m![i + start];
            V.throwMarkerOffsetModels = (Il2CppReferenceArray<ThrowMarkerOffsetModel>)m[br!.ReadInt32()];
            V.projectileCount = br.ReadInt32();
            V.rotateProjectileWithTower = br.ReadBoolean();
            V.randomRotationCone = br.ReadSingle();
            V.spreadProjectilesAcrossMarkers = br.ReadBoolean();
        }
    }

    /// <summary>
    /// Two ints per object: state count and origin state.
    /// </summary>
    private void Set_v_AlternateAnimationModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (AlternateAnimationModel)m![i + start];
            V.states = br!.ReadInt32();
            V.originState = br.ReadInt32();
        }
    }

    /// <summary>
    /// Stack limits, a burn behaviour reference, attack speed per stack, expiry in frames, then
    /// references to a projectile, an emission and two effects.
    /// </summary>
    private void Set_v_TheBlazingSunModel_Fields(int start, int count)
    {
        Set_v_WeaponBehaviorModel_Fields(start, count);
        for (int i = 0; i < count; i++)
        {
            var V = (TheBlazingSunModel)m![i + start];
            V.maxStacks = br!.ReadInt32();
            V.stacksToBurn = br.ReadInt32();
            V.burnBehaviorModel = (AddBehaviorToBloonModel)m[br.ReadInt32()];
            V.attackSpeedPerStack = br.ReadSingle();
            V.debuffExpiresAfterFrames = br.ReadInt32();
            V.burnBehaviorArea = (ProjectileModel)m[br.ReadInt32()];
            V.emission = (EmissionModel)m[br.ReadInt32()];
            V.ejectEffectModel = (EffectModel)m[br.ReadInt32()];
            V.ejectEffectOverheatModel = (EffectModel)m[br.ReadInt32()];
        }
    }


    /// <summary>
    /// Runs the four phases in a fixed order: allocate containers and records, set fields, link
    /// containers, return the main object. The bytes encode no type tags, so this call sequence is
    /// the format: adding or reordering a call changes how every following byte is read.
    /// </summary>
    protected override TowerModel? Load(byte[] bytes)
    {

        using MemoryStream ms = new(bytes);
        using BinaryReader reader = new(ms);
        // Exposes the reader to the helpers. The using declarations dispose the reader and stream
        // when Load returns, even if a read throws.
        br = reader;
        // The first int is the table size. For example, a length of 500 gives slots 0 to 499, with
        // slot 0 kept null.
        int length = br.ReadInt32();
        // Every slot starts null, so any index never filled decodes to null.
        m = new object[length];

#pragma warning disable format // @formatter:off
        // Allocation phase. The order of these calls decides which slot each container receives,
        // and the stored indices assume exactly this order. The indentation is visual only.
        Read_a_AreaType_Array();
            CreateArraySet<Il2CppAssets.Scripts.Models.Model>();
            Read_a_Int32_Array();
                CreateArraySet<ApplyModModel>();
                CreateArraySet<UpgradePathModel>();
            Read_a_String_Array();
            Read_a_TargetType_Array();
                CreateArraySet<WeaponModel>();
            CreateArraySet<FilterModel>();
            CreateArraySet<BloonBehaviorModel>();
            CreateArraySet<DamageModifierModel>();
            CreateArraySet<TowerFilterModel>();
            CreateArraySet<ThrowMarkerOffsetModel>();
            CreateArraySet<EmissionBehaviorModel>();
                // Lists come last among containers, so their slots follow every array's slot.
                CreateListSet<Il2CppAssets.Scripts.Models.Model>();
        // Model records are created here in type batches, each claiming a contiguous run of slots.
        // Only the count is stored for each type; the slot numbers follow from mIndex.
        Create_Model_Records<TowerModel>();
            Create_Model_Records<ApplyModModel>();
            Create_Model_Records<CircleFootprintModel>();
            Create_Model_Records<UpgradePathModel>();
            Create_Model_Records<CreateEffectOnPlaceModel>();
            Create_Model_Records<EffectModel>();
            Create_Model_Records<CreateSoundOnUpgradeModel>();
            Create_Model_Records<SoundModel>();
            Create_Model_Records<CreateSoundOnSellModel>();
            Create_Model_Records<CreateEffectOnSellModel>();
            Create_Model_Records<CreateSoundOnTowerPlaceModel>();
            Create_Model_Records<CreateEffectOnUpgradeModel>();
            Create_Model_Records<VigilanteTowerBehaviorModel>();
            Create_Model_Records<BuffIndicatorModel>();
            Create_Model_Records<AttackModel>();
            Create_Model_Records<WeaponModel>();
            Create_Model_Records<InstantDamageEmissionModel>();
            Create_Model_Records<ProjectileModel>();
            Create_Model_Records<FilterAllExceptTargetModel>();
            Create_Model_Records<DamageModel>();
            Create_Model_Records<ProjectileFilterModel>();
            Create_Model_Records<InstantModel>();
            Create_Model_Records<DisplayModel>();
            Create_Model_Records<EjectEffectModel>();
            Create_Model_Records<BurstWeaponBehaviorModel>();
            Create_Model_Records<CritRollWithDistanceModel>();
            Create_Model_Records<VagrantWeaponBehaviorModel>();
            Create_Model_Records<RotateToTargetModel>();
            Create_Model_Records<AttackFilterModel>();
            Create_Model_Records<FilterInvisibleModel>();
            Create_Model_Records<FilterIfAttackHasTargetModel>();
            Create_Model_Records<TargetDesperadoFirstModel>();
            Create_Model_Records<TargetDesperadoLastModel>();
            Create_Model_Records<TargetDesperadoCloseModel>();
            Create_Model_Records<TargetDesperadoStrongModel>();
            Create_Model_Records<RandomEmissionModel>();
            Create_Model_Records<TravelStraitModel>();
            Create_Model_Records<KnockbackModel>();
            Create_Model_Records<ThrowMarkerOffsetModel>();
            Create_Model_Records<LineProjectileEmissionModel>();
            Create_Model_Records<DamageModifierForTagModel>();
            Create_Model_Records<AgeModel>();
            Create_Model_Records<AttackMinimumRangeModel>();
            Create_Model_Records<AbilityModel>();
            Create_Model_Records<TakeAimModel>();
            Create_Model_Records<CreateSoundOnAbilityModel>();
            Create_Model_Records<EmitOnDamageModel>();
            Create_Model_Records<StandoffModel>();
            Create_Model_Records<AddBehaviorToBloonModel>();
            Create_Model_Records<DamageOverTimeModel>();
            Create_Model_Records<EmitOnDestroyModel>();
            Create_Model_Records<SingleEmissionModel>();
            Create_Model_Records<BountyHunterZoneModel>();
            Create_Model_Records<DesperadoMarkModel>();
            Create_Model_Records<GiveCashOnPopModel>();
            Create_Model_Records<WeaponRateMinModel>();
            Create_Model_Records<FilterMutatedTargetModel>();
            Create_Model_Records<MarkedToPopModel>();
            Create_Model_Records<MarkedToPopProjectileBehaviorModel>();
            Create_Model_Records<FilterMarkedToPopModel>();
            Create_Model_Records<CreateSoundOnProjectileCreatedModel>();
            Create_Model_Records<ZeroRotationOnAbilityModel>();
            Create_Model_Records<CreateProjectileOnContactModel>();
            Create_Model_Records<AssetPathModel>();
            Create_Model_Records<BloonDistanceRateBonusModel>();
            Create_Model_Records<EmissionWithOffsetsModel>();
            Create_Model_Records<AlternateAnimationModel>();
            Create_Model_Records<TheBlazingSunModel>();
            // Field phase. Each call first reads start and then count, because arguments are
            // evaluated left to right. For example, a pair 40, 3 fills slots 40 to 42. The order
            // of types must match the order used when writing, which need not equal the creation
            // order.
            Set_v_TowerModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_ApplyModModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CircleFootprintModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_UpgradePathModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CreateEffectOnPlaceModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_EffectModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CreateSoundOnUpgradeModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_SoundModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CreateSoundOnSellModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CreateEffectOnSellModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CreateSoundOnTowerPlaceModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CreateEffectOnUpgradeModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_VigilanteTowerBehaviorModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_BuffIndicatorModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_AttackModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_WeaponModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_InstantDamageEmissionModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_ProjectileModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_FilterAllExceptTargetModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_DamageModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_ProjectileFilterModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_InstantModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_DisplayModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_EjectEffectModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_BurstWeaponBehaviorModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CritRollWithDistanceModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_VagrantWeaponBehaviorModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_RotateToTargetModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_AttackFilterModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_FilterInvisibleModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_FilterIfAttackHasTargetModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_TargetDesperadoFirstModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_TargetDesperadoLastModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_TargetDesperadoCloseModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_TargetDesperadoStrongModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_RandomEmissionModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_TravelStraitModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_KnockbackModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_ThrowMarkerOffsetModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_LineProjectileEmissionModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_DamageModifierForTagModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_AgeModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_AttackMinimumRangeModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_AbilityModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_TakeAimModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CreateSoundOnAbilityModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_EmitOnDamageModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_StandoffModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_AddBehaviorToBloonModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_DamageOverTimeModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_EmitOnDestroyModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_SingleEmissionModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_BountyHunterZoneModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_DesperadoMarkModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_GiveCashOnPopModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_WeaponRateMinModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_FilterMutatedTargetModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_MarkedToPopModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_MarkedToPopProjectileBehaviorModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_FilterMarkedToPopModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CreateSoundOnProjectileCreatedModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_ZeroRotationOnAbilityModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_CreateProjectileOnContactModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_AssetPathModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_BloonDistanceRateBonusModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_EmissionWithOffsetsModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_AlternateAnimationModel_Fields(br.ReadInt32(), br.ReadInt32());
            Set_v_TheBlazingSunModel_Fields(br.ReadInt32(), br.ReadInt32());
        // Link phase. It runs after all fields are set, so every referenced element already
        // exists, and model names are available for keyed containers. The types follow the
        // CreateArraySet order, although each group names its own slot.
        LinkArray<Il2CppAssets.Scripts.Models.Model>();
        LinkArray<ApplyModModel>();
        LinkArray<UpgradePathModel>();
        LinkArray<WeaponModel>();
        LinkArray<FilterModel>();
        LinkArray<BloonBehaviorModel>();
        LinkArray<DamageModifierModel>();
        LinkArray<TowerFilterModel>();
        LinkArray<ThrowMarkerOffsetModel>();
        LinkArray<EmissionBehaviorModel>();
        // Fills the childDependants lists and any other list slots created by CreateListSet.
        LinkList<Il2CppAssets.Scripts.Models.Model>();
        // The final int names the slot of the tower that is returned.
        int mainModelIndex = br.ReadInt32();
        // Checks that the whole buffer was consumed, so a mismatch between the bytes and the call
        // sequence shows up at the end of Load.
        Debug.Assert(br.BaseStream.Position == br.BaseStream.Length);
        // The cast fails with InvalidCastException if the slot holds a non-tower object, and
        // yields null if the stored index is 0.
        return (TowerModel)m[mainModelIndex];
    }
#pragma warning restore format      // @formatter:on
}
