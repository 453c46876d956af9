using UnityEngine;

/// <summary>
/// 选关预加载的资源, objGameMainRoot 是游戏主场景的根
/// </summary>
public class PreloadRes : MonoBehaviour
{
    public GameObject objGameMainRoot;
}
