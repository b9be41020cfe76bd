using System;
using System.IO;
using System.Linq;
using PaperPlaneTools;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh install in MainMenu, not signed in, with the scenes the example
/// builds; what a player would see is read from the scene's objects and from the printed lines.
/// </summary>
public abstract class GameTest {
    static GameTest() {
      Scenes.Register();
    }

    readonly StringWriter output = new StringWriter();

    protected GameTest() {
      PlayerPrefs.DeleteAll();
      Alert.open.Clear();
      Social.localUser.authenticated = false;
      Social.scores.Clear();
      Social.achievements.Clear();
      Environment.SetEnvironmentVariable("BRANCH_REFERRED", null);
      Environment.SetEnvironmentVariable("BRANCH_OFFLINE", null);
      Branch.credits = 0;
      GPlayManager.addRewards = false;
      Time.timeScale = 1;
      SceneManager.LoadScene("MainMenu");
      Branch.firstSession = true;
      Console.SetOut(output);
    }

    protected string Output { get { return output.ToString(); } }
    protected static UIManager UI { get { return UIManager.Instance; } }
    protected static GameManager Game { get { return GameManager.Instance; } }
    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
    protected static string[] Alerts { get { return Alert.open.Select(alert => alert.title).ToArray(); } }

    protected static void Press(string label) {
      Assert.True(Alert.open[^1].Press(label));
    }

    // Loads a level and closes its rules panel, as a player does on a first visit.
    protected static void Play(string level) {
      SceneManager.LoadScene(level);
      UI.GotRules();
    }

    protected static void Score(int points) {
      for (int i = 0; i < points; i++) {
        UI.SetScore();
      }
    }
}
