using Debug = dradevan.Tools.Debug;

/// <summary>
/// 音效 (这里没有声音设备: 记到日志)
/// </summary>
public class SoundManager
{
    public static void PlayerSoundEffect(Enum_SoundEffect e)
    {
        Debug.Log("PlayerSoundEffect " + e);
    }
}
