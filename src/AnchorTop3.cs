using UnityEngine;

/// <summary>
/// 顶部的界面锚点
/// </summary>
public class AnchorTop3 : MonoBehaviour
{
}
