/*
 * Holds the top-right currency bars, and other code shows or hides the in-game one through the
 * static ins set in Awake.
 */
using UnityEngine;

/// <summary>
/// 全局的右上角: 界面里的金币钻石栏 (anchorRT), 和游戏中的金币钻石 (objInGame)
/// </summary>
public class V2_UIRoot_Anchor_RT_OverALL_CS : MonoBehaviour
{
    public static V2_UIRoot_Anchor_RT_OverALL_CS ins = null;

    public AnchorRT2 anchorRT;
    public GameObject objInGame;

    void Awake()
    {
        ins = this;
    }

    public void SetShow_InGame_JinBi_Jewel(bool b)
    {
        objInGame.SetActive(b);
    }
}
