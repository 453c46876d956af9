/*
 * Shows one character model inside objParentHero for a UI screen. SetForm clears the old children
 * from the last index down, since destroying a child immediately shifts the indices after it. It
 * then loads the Role_ prefab for the form at the local origin and switches off its PlayerManager
 * and PlayerCamera so the model only displays. The prefab must carry both components.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 界面里的 3D 冲客展示: objParentHero 下放一个冲客模型
/// </summary>
public class Role3D : MonoBehaviour
{
    public GameObject objParentHero;

    /// <summary>换成冲客 f 的模型 (Prefabs/Hero/Role_冲客名), 只展示不跑</summary>
    public void SetForm(RoleData.NSNS_FormType f)
    {
        objParentHero.SetActive(true);
        for (int i = objParentHero.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(objParentHero.transform.GetChild(i).gameObject);
        }
        Transform t = ConstTools.LoadNewPrefab("Role_" + f, Enum_PrefabType.Hero, objParentHero.transform);
        t.localPosition = Vector3.zero;
        t.GetComponent<PlayerManager>().isLoadInGame = false;
        t.GetComponent<PlayerManager>().enabled = false;
        t.GetComponent<PlayerCamera>().enabled = false;
    }
}
