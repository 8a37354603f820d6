/*
 * Runs each file in the scripts folder as one test and starts the game only once, since
 * AudioManager outlives scene loads. Each run resets the hero's progress and name and reloads the
 * main menu. It then sends each line to Program.Run and checks lines that start with "+ " or "- "
 * against the output captured since the last command.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Plays scripts/ from the main menu; "+ text" and "- text" check the last command's output.
public class GameTests {
    public static object[][] Scripts => Directory.GetFiles("scripts").Select(f => new object[] { f }).ToArray();

    [Theory]
    [MemberData(nameof(Scripts))]
    public void Plays(string script) {
        if (AudioManager.Instance == null) {
            Program.Start();
        }
        // These static fields keep their values between tests, so they are reset before each
        // script.
        GameController.heroIndex = 0;
        GameController.heroName = string.Empty;
        SceneManager.LoadScene("MainMenu");
        Host.Step(0.02f);
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string line in File.ReadAllLines(script)) {
            if (line.StartsWith("+ ")) {
                Assert.Contains(line.Substring(2), output.ToString());
            } else if (line.StartsWith("- ")) {
                Assert.DoesNotContain(line.Substring(2), output.ToString());
            } else {
                output.GetStringBuilder().Clear();
                Program.Run(line);
            }
        }
    }
}
