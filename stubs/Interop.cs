// Stand-in for the host: the interop runtime (Il2CppInterop.*) that wraps the game's native
// objects. Here every "native" object is a plain managed one, so a cast or a type lookup works
// directly on it.
using System;

namespace Il2CppInterop.Runtime.InteropTypes
{
    /// <summary>
    /// Base of every wrapped game object.
    /// </summary>
    public class Il2CppObjectBase
    {
        /// <summary>
        /// Returns this same object as T; throws InvalidCastException when it is no T.
        /// </summary>
        public T Cast<T>() where T : Il2CppObjectBase
        {
            return (T)this;
        }
    }
}

namespace Il2CppInterop.Runtime
{
    /// <summary>
    /// Looks up the runtime type behind a wrapper type.
    /// </summary>
    public static class Il2CppType
    {
        public static Il2CppSystem.Type Of<T>()
        {
            return new Il2CppSystem.Type(typeof(T));
        }
    }
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
    /// <summary>
    /// Fixed-length array; positions start out at their default.
    /// </summary>
    public abstract class Il2CppArrayBase<T>
    {
        protected readonly T[] items;

        protected Il2CppArrayBase(long length)
        {
            items = new T[length];
        }

        public int Length => items.Length;

        public T this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }
    }

    /// <summary>
    /// Array of object references; positions start out null.
    /// </summary>
    public class Il2CppReferenceArray<T> : Il2CppArrayBase<T> where T : Il2CppObjectBase
    {
        public Il2CppReferenceArray(long length) : base(length)
        {
        }
    }

    /// <summary>
    /// Array of values, which a managed array converts into.
    /// </summary>
    public class Il2CppStructArray<T> : Il2CppArrayBase<T> where T : unmanaged
    {
        public Il2CppStructArray(long length) : base(length)
        {
        }

        /// <summary>
        /// Copies the elements of a managed array; null converts to null.
        /// </summary>
        public static implicit operator Il2CppStructArray<T>(T[] array)
        {
            if (array == null)
            {
                return null;
            }
            var result = new Il2CppStructArray<T>(array.Length);
            Array.Copy(array, result.items, array.Length);
            return result;
        }
    }

    /// <summary>
    /// Array of strings; positions may hold null.
    /// </summary>
    public class Il2CppStringArray : Il2CppArrayBase<string>
    {
        public Il2CppStringArray(long length) : base(length)
        {
        }
    }
}
