  using UnityEngine;

  /// <summary>
  /// The game's stored values, one GameManager in every scene. Everything goes through PlayerPrefs,
  /// a bool as the int 0 or 1.
  /// </summary>
  public class GameManager : MonoBehaviour {
      //singleton
      private static GameManager instance;
      public static GameManager Instance
      {
        get {
          if (instance == null)
          {
            instance = FindObjectOfType(typeof(GameManager)) as GameManager;
          }
          return instance;
        }
      }

      // These flags read true on a fresh install, so the leaderboard prompt, the rules and the tips
      // show once; every other flag reads false.
      private static readonly string[] trueOnInstall = { "LeaderboardMsg", "ShowGameRules", "RulesMsgs" };

      public bool GetBoolPrefValue(string key) {
        int defaultValue = System.Array.IndexOf(trueOnInstall, key) >= 0 ? 1 : 0;
        return PlayerPrefs.GetInt(key, defaultValue) == 1;
      }

      public void SetBoolPrefValue(string key, bool value) {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
      }

      // The score of the run in progress.
      public int GetPrefScore() {
        return PlayerPrefs.GetInt("Score", 0);
      }

      public void SetPrefScore(int score) {
        PlayerPrefs.SetInt("Score", score);
      }

      public int GetPrefBestScore(string key) {
        return PlayerPrefs.GetInt(key, 0);
      }

      public void SetPrefBestScore(string key, int score) {
        PlayerPrefs.SetInt(key, score);
      }

      // The stored trophies of a level.
      public int GetPrefBonusScore(string key) {
        return PlayerPrefs.GetInt(key, 0);
      }

      public void SetPrefBonusScore(string key, int score) {
        PlayerPrefs.SetInt(key, score);
      }

      public bool GetPrefShowGameRules() {
        return GetBoolPrefValue("ShowGameRules");
      }

      public void SetPrefShowGameRules(bool value) {
        SetBoolPrefValue("ShowGameRules", value);
      }

      public bool GetPrefRulesMsgs() {
        return GetBoolPrefValue("RulesMsgs");
      }

      public void SetPrefRulesMsgs(bool value) {
        SetBoolPrefValue("RulesMsgs", value);
      }

      // The day the share window was last offered, in the form GetToday gives.
      public string GetPrefDay() {
        return PlayerPrefs.GetString("Day", "");
      }

      public void SetPrefDay(string day) {
        PlayerPrefs.SetString("Day", day);
      }

      public string GetToday() {
        return System.DateTime.Now.ToString("yyyy-MM-dd");
      }

      // The last share link made, used when no new one can be made.
      public string GetPrefShareURL() {
        return PlayerPrefs.GetString("ShareURL", "");
      }

      public void SetDefaultURL(string url) {
        PlayerPrefs.SetString("ShareURL", url);
      }
  }
