using UnityEngine;

/// <summary>
/// 启动: 初始化 GodBLL, 开始游戏, 然后去掉自己
/// </summary>
public class StartLoadingRoot_CS : MonoBehaviour
{
    void Start()
    {
        GodBLL.ins.InitAwake();
        GodBLL.ins.InitStart();
        GodBLL.ins.StartGame();
        Destroy(gameObject);
    }
}
