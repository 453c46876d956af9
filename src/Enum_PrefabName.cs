/// <summary>
/// 预制体名 (ToString 即 Resources 下的文件名)
/// </summary>
public enum Enum_PrefabName
{
    StartLoadingRoot,
    V2_UIRoot_MainMenuView,
    NSNS109_SelectStageRoot,
    SelectStageRoot,
    DaoJuUiRoot_LiBao_33,
    HuaZhuangJianRoot_33,
    V2_UIRoot_StarOpen_View,
    V2_Icon_Node,
    V2_UIRoot_ShuXingView,
}
