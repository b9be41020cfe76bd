// Stand-in for Firebase Analytics (not rebuilt): each event is printed.
using UnityEngine;

namespace Firebase.Analytics {
  public static class FirebaseAnalytics {
    public const string EventLevelUp = "level_up";
    public const string EventPostScore = "post_score";
    public const string EventUnlockAchievement = "unlock_achievement";
    public const string ParameterAchievementId = "achievement_id";
    public const string ParameterLevel = "level";

    public static void LogEvent(string name, string parameterName, string parameterValue) {
      Debug.Log("analytics " + name + ": " + parameterName + " = " + parameterValue);
    }

    /// <summary>
    /// Firebase logs a long parameter as a number, but this stub prints it as text.
    /// </summary>
    public static void LogEvent(string name, string parameterName, long parameterValue) {
      LogEvent(name, parameterName, parameterValue.ToString());
    }
  }
}
