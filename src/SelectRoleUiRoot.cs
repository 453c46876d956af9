using UnityEngine;

/// <summary>
/// 选角界面; strKey[角色类型] 是保存 "已解锁" 的 PlayerPrefs 键
/// </summary>
public class SelectRoleUiRoot : MonoBehaviour
{
    public static string[] strKey = System.Array.ConvertAll(System.Enum.GetNames(typeof(PublicData.RoleInfo.RoleType)), n => "Unlock_" + n);
}
