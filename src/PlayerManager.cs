using UnityEngine;

/// <summary>
/// 角色
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public bool isLoadInGame = true;    // false: 只是预加载 (界面里展示)
    public float fRunSpeed_Cur = 0f;
    public bool bPlayerInput = true;    // 是否接受玩家输入

    public bool GetPlayerInput()
    {
        return bPlayerInput;
    }
}
