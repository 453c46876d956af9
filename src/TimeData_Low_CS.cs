using UnityEngine;

/// <summary>
/// 时间数据 (挂在 God 上)
/// </summary>
public class TimeData_Low_CS : MonoBehaviour
{
}
