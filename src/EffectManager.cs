using UnityEngine;
using jalriNor.Unity;
using jalriNor.Unity.Res;

/// <summary>
/// Plays effects: instances of the effect prefabs in Resources.
/// </summary>
public class EffectManager : SingletonScript<EffectManager>
{
    public void Play(string effectName, Vector3 position, Vector3 eulerAngles)
    {
        GameObject effect = ResManager.Instantiate<GameObject>(effectName);
        effect.transform.position = position;
        effect.transform.rotation = Quaternion.Euler(eulerAngles);
    }
}
