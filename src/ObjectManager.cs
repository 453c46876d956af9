/*
 * Instantiates a prefab from Resources/Prefabs/folder/name and parents it under the given
 * transform, or logs an error and creates nothing when the path does not load. The copy is renamed
 * to name, which drops Unity's "(Clone)" suffix.
 */
using UnityEngine;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 加载 Resources/Prefabs/folder/name 挂到 parent 下
/// </summary>
public class ObjectManager
{
    public static void LoadPrefab(string folder, string name, Transform parent)
    {
        GameObject prefab = Resources.Load("Prefabs/" + folder + "/" + name) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("找不到预制体: " + folder + "/" + name);
            return;
        }
        GameObject obj = Object.Instantiate(prefab) as GameObject;
        obj.name = name;
        obj.transform.parent = parent;
    }
}
