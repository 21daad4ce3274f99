/*
 * On Awake, enables the assigned script only when SysInfoManager reports the High level;
 * otherwise, or with no script assigned, the enabled state saved in the scene stays.
 */
using UnityEngine;
using jalriNor.Unity.Res;

public class ScriptActivator : MonoBehaviour {

    public MonoBehaviour script;

	void Awake ()
    {
        if (script != null)
        {
            if (jalriNor.Unity.SysInfoManager.IsSysLevelHigh)
            {
                // 仅在高配出现的特效将不会在低配和中配上显示
                script.enabled = true;
            }
        }
	}
}
