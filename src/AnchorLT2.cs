using UnityEngine;

/// <summary>
/// 左上角的界面锚点
/// </summary>
public class AnchorLT2 : MonoBehaviour
{
    public enum Enum_LT_TYPE
    {
        None,
    }
}
