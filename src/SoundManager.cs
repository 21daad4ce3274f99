using UnityEngine;
using jalriNor.Unity;
using jalriNor.Unity.Res;

/// <summary>
/// Plays sound effects: the clips in Resources, on an AudioSource of its object.
/// </summary>
public class SoundManager : SingletonScript<SoundManager>
{
    public void PlayEffect(string soundName, bool loop)
    {
        AudioSource source = gameObject.GetComponent<AudioSource>();
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }
        source.clip = ResManager.Load<AudioClip>(soundName);
        source.loop = loop;
        source.Play();
    }
}
