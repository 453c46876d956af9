using UnityEngine;

/// <summary>
/// 角色的材质
/// </summary>
public class PlayerMaterial : MonoBehaviour
{
}
