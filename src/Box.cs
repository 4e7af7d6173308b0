using System;
using System.Runtime.InteropServices;

/// <summary>
/// A growable array in game memory: Items, Count and Capacity, 16 bytes in all (ListRecord and
/// CountedList both leave it 16 bytes from offset 8). Add grows Items with the game allocator, so
/// every change is made while a ScopeGuard is held, as the callers do.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal unsafe struct Box<T> where T : unmanaged
{
    public T* Items;

    public int Count;

    public int Capacity;

    public T this[int index] => Items[index];

    public void Add(T item)
    {
        if (Count == Capacity)
        {
            int capacity = Capacity == 0 ? 4 : Capacity * 2;
            T* items = (T*)GameEngine.State.AllocateMemory(capacity * sizeof(T));
            if (Items != null)
            {
                Buffer.MemoryCopy(Items, items, capacity * sizeof(T), Count * sizeof(T));
                GameEngine.State.FreeMemory((IntPtr)Items);
            }
            Items = items;
            Capacity = capacity;
        }
        Items[Count++] = item;
    }

    public bool Contains(T item, Func<T, T, bool> isSame)
    {
        for (int i = 0; i < Count; i++)
        {
            if (isSame(Items[i], item))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes the first entry that isSame matches and moves the later ones down; does nothing when
    /// none matches.
    /// </summary>
    public void Remove(T item, Func<T, T, bool> isSame)
    {
        for (int i = 0; i < Count; i++)
        {
            if (isSame(Items[i], item))
            {
                Buffer.MemoryCopy(Items + i + 1, Items + i, (Count - i) * sizeof(T), (Count - i - 1) * sizeof(T));
                Count--;
                return;
            }
        }
    }
}
