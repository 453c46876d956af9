using UnityEngine;

/// <summary>
/// 主界面
/// </summary>
public class V2_UIRoot_MainMenuView_CS : MonoBehaviour
{
}
