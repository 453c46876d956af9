/// <summary>
/// 排行榜管理
/// </summary>
public class PaiHangMgr
{
    private static PaiHangMgr ins;

    /// <summary>
    /// Created on the first call; later calls return the same instance.
    /// </summary>
    public static PaiHangMgr Singleton()
    {
        if (ins == null)
        {
            ins = new PaiHangMgr();
        }
        return ins;
    }
}
