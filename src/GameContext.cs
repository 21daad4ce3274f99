using System;
using UnityEngine;

/// <summary>
/// The player's saved values, kept in PlayerPrefs.
/// </summary>
public class GameContext
{
    /// <summary>
    /// The value saved under key, or default(T) when nothing is saved.
    /// </summary>
    public T GetKvPref<T>(string key)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return default(T);
        }
        if (typeof(T) == typeof(int))
        {
            return (T)(object)PlayerPrefs.GetInt(key);
        }
        return (T)Convert.ChangeType(PlayerPrefs.GetString(key), typeof(T));
    }
}
