using UnityEngine;

/// <summary>
/// 跟随角色的相机
/// </summary>
public class PlayerCamera : MonoBehaviour
{
}
