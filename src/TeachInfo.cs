/*
 * Each step registers itself in the static lstTeachInfo on Awake and removes itself on destroy, so
 * TeachBLL only finds steps whose objects exist. An object that has never been active has not run
 * Awake and is not listed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 教学的一步: 挂在要点击的按钮上 (教学组 group 的第 step 步)
/// </summary>
public class TeachInfo : MonoBehaviour
{
    public static List<TeachInfo> lstTeachInfo = new List<TeachInfo>();

    public Camera cameraSelf;
    public List<GameObject> objNeedShow = new List<GameObject>();  // 这一步要显示的物体
    public Enum_TeachGroup group;
    public int step;
    public string strDescribe;

    void Awake()
    {
        lstTeachInfo.Add(this);
    }

    void OnDestroy()
    {
        lstTeachInfo.Remove(this);
    }
}
