using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>The README's start command: the example host, driven by typed commands.</summary>
public class ExampleTests
{
    static string Run(string input, out bool exited)
    {
        string dir = Path.GetDirectoryName(typeof(ExampleTests).Assembly.Location);
        var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(dir, "Example.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = dir,
        };
        info.Environment["PLAYERPREFS_FILE"] = Path.GetTempFileName();
        using (Process p = Process.Start(info))
        {
            p.StandardInput.Write(input);
            p.StandardInput.Flush();
            string output = p.StandardOutput.ReadToEnd();
            exited = p.WaitForExit(60000);
            return output;
        }
    }

    [Fact]
    public void StartScreenThenYesInTheQuitDialogEndsTheGame()
    {
        bool exited;
        string output = Run("dump\nkey Escape\ndump\nsend God/UI_3/MessageBox Click_Left\nwait 1\ndump\n", out exited);
        Assert.True(exited);
        Assert.Contains("V2_UIRoot_FirstSelectRole_View", output);
        Assert.Contains("\"是否退出游戏？\"", output);
        Assert.Equal(2, output.Split("V2_UIRoot_FirstSelectRole_View").Length - 1);
    }
}
