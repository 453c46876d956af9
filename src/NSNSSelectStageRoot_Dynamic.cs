/// <summary>
/// 关卡结算 交给选关界面的标记
/// </summary>
public class NSNSSelectStageRoot_Dynamic
{
    public static bool bNewStar = false;     // 得了新星
    public static bool bJustFinish = false;  // 刚通过一关
    public static bool bNewPingJi = false;   // 新评级
    public static int iNumNewStar = 0;
    public static int iNumOldStar = 0;
    public static int iNextStage = 0;
}
