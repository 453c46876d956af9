using UnityEngine;

/// <summary>
/// 主界面的按钮
/// </summary>
public class Button_CS : MonoBehaviour
{
}
