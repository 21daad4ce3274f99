/*
 * Dictionary-like store kept as two parallel lists that Unity can serialize; entry i is keys[i]
 * with values[i]. Every lookup scans the key list linearly, so costs grow with Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Unity的序列化系统不支持字典，扩展一个!
/// </summary>
[Serializable]
public class UnityDictionary<TKey, TValue>
{
    [SerializeField]
    public List<TKey> keys = new List<TKey>();
    [SerializeField]
    public List<TValue> values = new List<TValue>();

    /// <summary>
    /// An existing key has its value replaced in place and keeps its slot; a new key is appended to
    /// both lists.
    /// </summary>
    public void Add(TKey key, TValue value)
    {
        int i = keys.IndexOf(key);
		if (i >= 0) 
		{		
			keys[i] = key;
			values[i] = value;
		} 
		else
		{
			keys.Add(key);
			values.Add(value);
		}
    }

    public bool ContainsKey(TKey key)
    {
        return this.keys.Contains(key);
    }

    /// <summary>
    /// Removes the first match from both lists at the same index, so the pairing stays aligned.
    /// </summary>
    public bool Remove(TKey key)
    {
        if (!this.keys.Contains(key))
        {
            return false;
        }
        int i = keys.IndexOf(key);
        keys.RemoveAt(i);
        values.RemoveAt(i);
        return true;
    }

    public bool TryGetValue(TKey key, out TValue value)
    {
        // If serialized data left the lists with different lengths, the pairing cannot be trusted,
        // so both are wiped and the lookup fails.
        if (keys.Count != values.Count)
        {
            keys.Clear();
            values.Clear();
            value = default(TValue);
            return false;
        }
        if (!keys.Contains(key))
        {
            value = default(TValue);
            return false;
        }
        int i = keys.IndexOf(key);
        value = values[i];
        return true;
    }

    /// <summary>
    /// A missing key yields default(TValue) rather than throwing, and assignment adds or replaces.
    /// </summary>
    public TValue this[TKey key]
    {
        get
        {
            TValue value = default(TValue);
            this.TryGetValue(key, out value);
            return value;
        }
        set
        {
            this.Add(key, value);
        }
    }

    /// <summary>
    /// Returns the live key list, not a copy; changing it bypasses the pairing with values.
    /// </summary>
    public ICollection<TKey> Keys
    {
        get
        {
            return this.keys;
        }
    }

    public ICollection<TValue> Values
    {
        get
        {
            return this.values;
        }
    }

    public TKey GetKey(int i)
    {
        return keys[i];
    }

    /// <summary>
    /// Writes without a duplicate check; if two slots share a key, IndexOf-based lookups see only
    /// the first.
    /// </summary>
    public void SetKey(int i, TKey key)
    {
        keys[i] = key;
    }

    public TValue GetValue(int i)
    {
        return values[i];
    }

    public void SetValue(int i, TValue value)
    {
        values[i] = value;
    }

    public void Clear()
    {
        keys.Clear();
        values.Clear();
    }

    public int Count
    {
        get
        {
            return this.keys.Count;
        }
    }

    public bool IsReadOnly
    {
        get
        {
            return false;
        }
    }
}
