/*
 * On start, spawns the Eff_UI_JiLuYi effect under this object's parent, 220 units up.
 */
using UnityEngine;
using dradevan;
using dradevan.Tools;

public class QTE_Effect : MonoBehaviour
{
    void Start()
    {
        GameObject obj = ConstTools.NewPrefab_Effect("Eff_UI_JiLuYi", this.transform.parent);
        obj.transform.localPosition = new Vector3(0, 220, 0);
    }
}
