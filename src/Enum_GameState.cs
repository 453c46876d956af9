/// <summary>
/// 游戏状态
/// </summary>
public enum Enum_GameState
{
    MainMenu,
    Game_Running,
}
