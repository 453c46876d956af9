/*
 * Runs the built example as its own dotnet process in the test output directory, typing commands
 * on stdin and collecting stdout. PLAYERPREFS_FILE points each run at its own temp file.
 * TypeThenDeletePrefs deletes that file once the awaited line appears. So finding KeyVersion in
 * the file afterwards shows the game wrote its prefs again later in the run.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>The README's start command: the example host, driven by typed commands.</summary>
public class ExampleTests
{
    static Process Start(string prefs)
    {
        string dir = Path.GetDirectoryName(typeof(ExampleTests).Assembly.Location);
        var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(dir, "Example.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = dir,
        };
        // Each test passes a fresh temp file, so runs never share saved prefs.
        info.Environment["PLAYERPREFS_FILE"] = prefs;
        return Process.Start(info);
    }

    // Types the commands, reads the output up to the line holding last, then deletes the prefs file the start saved.
    static string TypeThenDeletePrefs(Process p, string prefs, string input, string last)
    {
        p.StandardInput.Write(input);
        p.StandardInput.Flush();
        string output = "", line;
        // Stops at the first line containing last, or at end of output. ReadLine blocks, so if the
        // text never appears this waits until the process exits.
        while ((line = p.StandardOutput.ReadLine()) != null)
        {
            output += line + "\n";
            if (line.Contains(last))
            {
                break;
            }
        }
        File.Delete(prefs);
        return output;
    }

    [Fact]
    public void StartScreenThenYesInTheQuitDialogEndsTheGameAndSaves()
    {
        string prefs = Path.GetTempFileName();
        using (Process p = Start(prefs))
        {
            string output = TypeThenDeletePrefs(p, prefs, "dump\nkey Escape\ndump\n", "是否退出游戏");
            p.StandardInput.Write("send God/UI_3/MessageBox Click_Left\nwait 1\ndump\n");
            p.StandardInput.Flush();
            output += p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(60000));
            // The start view is named exactly twice in the output, which the test takes as it no
            // longer showing after Yes is sent to the quit dialog.
            Assert.Equal(2, output.Split("V2_UIRoot_FirstSelectRole_View").Length - 1);
            Assert.Contains("KeyVersion", File.ReadAllText(prefs));
        }
    }

    [Fact]
    public void CallReachesOnlyGameClassesAndTheEndOfInputQuits()
    {
        string prefs = Path.GetTempFileName();
        using (Process p = Start(prefs))
        {
            string output = TypeThenDeletePrefs(p, prefs,
                "call GodBLL.IsHaveChongKe true\ncall GameServerStandIn.CreditGems 1 5\ncall PlayerPrefs.SetInt x 1\n", "PlayerPrefs.SetInt");
            // Closing stdin ends the input, and the process must then exit by itself within 60 s.
            p.StandardInput.Close();
            Assert.True(p.WaitForExit(60000));
            // The first call prints its result, False. The other two are rejected with the message
            // because they do not resolve to a public static method of a game class taking those
            // arguments.
            Assert.EndsWith("False\nno public static method of a game class GameServerStandIn.CreditGems taking 1 5\n"
                + "no public static method of a game class PlayerPrefs.SetInt taking x 1\n", output);
            Assert.Contains("KeyVersion", File.ReadAllText(prefs));
        }
    }
}
