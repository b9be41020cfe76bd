// Stand-in for Unity's Social API with Google Play Games as its platform: a sign-in service, not
// rebuilt. Signing in always succeeds; reports are kept, and answered a success only while signed in.
using System;
using System.Collections.Generic;

namespace UnityEngine {
  public class LocalUser {
    public bool authenticated;

    public void Authenticate(Action<bool> callback) {
      authenticated = true;
      Debug.Log("signed in to the games services");
      callback(true);
    }
  }

  public static class Social {
    public static readonly LocalUser localUser = new LocalUser();
    // What was reported: the scores by leaderboard, the progress by achievement.
    public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
    public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

    public static void ReportScore(long score, string board, Action<bool> callback) {
      scores[board] = score;
      Debug.Log("score " + score + " reported to " + board);
      callback(localUser.authenticated);
    }

    public static void ReportProgress(string achievement, double progress, Action<bool> callback) {
      achievements[achievement] = progress;
      Debug.Log("achievement " + achievement + " reported at " + progress);
      callback(localUser.authenticated);
    }

    public static void ShowAchievementsUI() {
      Debug.Log("achievements: " + string.Join(", ", achievements));
    }

    public static void ShowLeaderboardUI() {
      Debug.Log("leaderboards: " + string.Join(", ", scores));
    }
  }
}
