/*
 * A list with a cursor that steps forwards and backwards and wraps around, passing through the
 * position -1 between the last element and the first. collection is a read-only view over the same
 * list, so it reflects every Add and Remove.
 */
using System.Collections.Generic;

public sealed class RingCollection<T>
{
    public RingCollection()
    {
        _collection = new List<T>();
        collection = _collection.AsReadOnly();
    }

    public IList<T> collection{get; private set;}
    public int Count
    {
        get
        {
            return _collection.Count;
        }
    }

    public T Next()
    {
        IncreaseIndex();
        return _collection.GetItem(index);
    }

    public T Previous()
    {
        DecreaseIndex();
        return _collection.GetItem(index);
    }

    public T Current()
    {
        return _collection.GetItem(index);
    }

    /// <summary>
    /// Example with three items: Next from index 2 gives 3, which becomes -1, and the following
    /// Next gives 0.
    /// </summary>
    internal void IncreaseIndex()
    {        
        index++;
        if(index >= _collection.Count)
        {
            index = -1;
        }
    }

    /// <summary>
    /// Example with three items: Previous from 0 gives -1, and from -1 gives -2, which wraps to 2.
    /// </summary>
    internal void DecreaseIndex()
    {
        index--;
        if(index < -1)
        {
            index = _collection.Count - 1;
        }
    }

    public void Clear()
    {
        _collection.Clear();
    }

    public void Add(T item)
    {
        _collection.Add(item);
    }

    public void ResetIndex()
    {
        index = -1;
    }

    public void Remove(T item)
    {
        _collection.Remove(item);
        // Example: with index 2 in three items, removing any item leaves two, so the index resets
        // to -1; a lower index is kept as it is.
        if(index >= Count)
        {
            index = -1;
        }
    }

    private List<T> _collection;
    /// <summary>
    /// Starts at 0 on construction; ResetIndex moves it to -1.
    /// </summary>
    private int index;
}
