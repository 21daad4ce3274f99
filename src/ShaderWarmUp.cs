/*
 * On Awake, instantiates every material path in pathsHigh on High-level devices, or every path in
 * pathsLow on others; the returned copies are not kept. Mid counts as low here, since only
 * IsSysLevelHigh is checked.
 */
using System.Collections.Generic;
using UnityEngine;
using jalriNor.Unity.Res;

public class ShaderWarmUp : MonoBehaviour {

    public List<string> pathsHigh;

    public List<string> pathsLow;

	void Awake ()
    {
        // 重新加载材质，以便对Shader进行预热
	    if(jalriNor.Unity.SysInfoManager.IsSysLevelHigh)
        {
            // 富翁预热
            for (int i = 0; i < pathsHigh.Count; i++)
            {
                ResManager.Instantiate<Material>(pathsHigh[i]);
            }
        }
        else
        {
            // 低端预热
            for (int i = 0; i < pathsLow.Count; i++)
            {
                ResManager.Instantiate<Material>(pathsLow[i]);
            }
        }
	}
}
