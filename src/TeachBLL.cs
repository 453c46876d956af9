/*
 * Drives a tutorial group step by step from the TeachInfo components currently alive. ShowTeach
 * builds a TeachRoot object under GodBLL.ins.objUi with this component and a label, and
 * AddComponent runs Awake at once, so ins already points at the new object. Each NextStep looks up
 * the TeachInfo for this group and the next step number, copies its description into the label and
 * activates its objNeedShow objects. When no such step exists, the root destroys itself.
 * Teach_PreShow removes the previous tutorial object; calling ShowTeach alone leaves it in place.
 */
using UnityEngine;

/// <summary>
/// 新手教学: 显示当前教学组这一步的说明 (TeachInfo), 点击后进入下一步; 换界面时不清掉 (GodBLL.ClearUI 跳过它)
/// </summary>
public class TeachBLL : MonoBehaviour
{
    public static TeachBLL ins = null;

    public Enum_TeachGroup group;
    public int step = 0;
    public UILabel labelDescribe;

    void Awake()
    {
        ins = this;
    }

    /// <summary>
    /// 显示下一组教学之前 先关掉当前的
    /// </summary>
    public static void Teach_PreShow()
    {
        if (ins != null)
        {
            Destroy(ins.gameObject);
        }
    }

    public static void ShowTeach(Enum_TeachGroup g)
    {
        GameObject obj = new GameObject("TeachRoot");
        obj.transform.parent = GodBLL.ins.objUi.transform;
        TeachBLL teach = obj.AddComponent<TeachBLL>();
        teach.labelDescribe = obj.AddComponent<UILabel>();
        teach.group = g;
        teach.NextStep();
    }

    /// <summary>
    /// 下一步; 这一组没有下一步了 教学结束
    /// </summary>
    public void NextStep()
    {
        // step starts at 0, so the first call shows step 1. Step numbers must run without gaps,
        // because a missing number ends the group. A duplicate group and step pair resolves to the
        // first one registered.
        step++;
        TeachInfo info = TeachInfo.lstTeachInfo.Find(t => t.group == group && t.step == step);
        if (info == null)
        {
            Destroy(gameObject);
            return;
        }
        labelDescribe.text = info.strDescribe;
        foreach (GameObject obj in info.objNeedShow)
        {
            obj.SetActive(true);
        }
    }
}
