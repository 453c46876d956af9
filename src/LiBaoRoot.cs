using UnityEngine;

/// <summary>
/// 道具礼包界面: 子物体 LiBao_类型 是各类礼包, Init 只显示那一类
/// </summary>
public class LiBaoRoot : MonoBehaviour
{
    public void Init(int type)
    {
        string strName = "LiBao_" + type;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            child.gameObject.SetActive(child.name == strName);
        }
    }
}
