// Stand-in for the host: the game's runtime library as the interop runtime exposes it
// (Il2CppSystem.*). Each type hands its work to the matching .NET type.
using System.Runtime.CompilerServices;

namespace Il2CppSystem
{
    /// <summary>
    /// Root of the game's object types.
    /// </summary>
    public class Object : Il2CppInterop.Runtime.InteropTypes.Il2CppObjectBase
    {
    }

    /// <summary>
    /// A value boxed into an Object, as ToIl2Cpp makes it and FieldInfo.SetValue takes it.
    /// </summary>
    internal sealed class BoxedValue : Object
    {
        internal readonly object Value;

        internal BoxedValue(object value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// The runtime type of a game object.
    /// </summary>
    public class Type : Object
    {
        internal readonly System.Type Managed;

        internal Type(System.Type managed)
        {
            Managed = managed;
        }

        /// <summary>
        /// Finds the named field with the given flags, or returns null when the type has none.
        /// </summary>
        public Reflection.FieldInfo GetField(string name, Reflection.BindingFlags bindingAttr)
        {
            System.Reflection.FieldInfo field = Managed.GetField(name, (System.Reflection.BindingFlags)bindingAttr);
            return field == null ? null : new Reflection.FieldInfo(field);
        }
    }
}

namespace Il2CppSystem.Reflection
{
    /// <summary>
    /// Which members a lookup finds; the values are those of System.Reflection.BindingFlags.
    /// </summary>
    [System.Flags]
    public enum BindingFlags
    {
        Instance = 4,
        Static = 8,
        Public = 16,
        NonPublic = 32
    }

    /// <summary>
    /// A field of a game type, written through reflection.
    /// </summary>
    public class FieldInfo : Object
    {
        readonly System.Reflection.FieldInfo field;

        internal FieldInfo(System.Reflection.FieldInfo field)
        {
            this.field = field;
        }

        /// <summary>
        /// Unboxes value and writes it into this field of target, public or not.
        /// </summary>
        public void SetValue(Object target, Object value)
        {
            field.SetValue(target, value is BoxedValue boxed ? boxed.Value : value);
        }
    }
}

namespace Il2CppSystem.Runtime.Serialization
{
    public static class FormatterServices
    {
        /// <summary>
        /// Creates an instance of the type without running any constructor, so every field keeps
        /// its zero or null default.
        /// </summary>
        public static Object GetUninitializedObject(Type type)
        {
            return (Object)RuntimeHelpers.GetUninitializedObject(type.Managed);
        }
    }
}

namespace Il2CppSystem.Collections.Generic
{
    /// <summary>
    /// Growable list whose capacity stays as constructed until more items are added.
    /// </summary>
    public class List<T> : Object
    {
        readonly System.Collections.Generic.List<T> items;

        public List(int capacity)
        {
            items = new System.Collections.Generic.List<T>(capacity);
        }

        public int Capacity => items.Capacity;

        public int Count => items.Count;

        public T this[int index] => items[index];

        public void Add(T item)
        {
            items.Add(item);
        }
    }

    /// <summary>
    /// Map from keys to values; assigning through the indexer replaces an earlier value.
    /// </summary>
    public class Dictionary<K, V> : Object
    {
        readonly System.Collections.Generic.Dictionary<K, V> items;

        public Dictionary(int capacity)
        {
            items = new System.Collections.Generic.Dictionary<K, V>(capacity);
        }

        public V this[K key]
        {
            get => items[key];
            set => items[key] = value;
        }
    }
}
