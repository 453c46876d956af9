using UnityEngine;

/// <summary>
/// 公共背景
/// </summary>
public class V2_UIRoot_BeiJing_CS : MonoBehaviour
{
}
