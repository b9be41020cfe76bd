// Stand-in for the Branch link and referral service (not rebuilt). Settings: BRANCH_OFFLINE=1 (no
// connection, so no link is made), BRANCH_REFERRED=1 (this install was opened from a friend's link),
// BRANCH_CREDITS (the credits earned by referring, 0 by default). The links are made under the
// reserved domain .invalid, counted per link.
using System;
using System.Collections.Generic;
using UnityEngine;

public class BranchUniversalObject {
}

public class BranchLinkProperties {
  public string feature;
  public string stage;
}

public static class Branch {
  public static int credits = int.Parse(Environment.GetEnvironmentVariable("BRANCH_CREDITS") ?? "0");
  // The first session of the run is taken as this install's first session.
  public static bool firstSession = true;
  static int links;

  static bool Setting(string name) {
    return Environment.GetEnvironmentVariable(name) == "1";
  }

  public static void getShortURL(BranchUniversalObject universalObject, BranchLinkProperties properties, Action<string, string> callback) {
    if (Setting("BRANCH_OFFLINE")) {
      Debug.Log("Branch link failed: no connection");
      callback(null, "no connection");
      return;
    }
    links++;
    string url = "https://link.invalid/" + links + "?feature=" + properties.feature + "&stage=" + properties.stage;
    Debug.Log("Branch link " + url);
    callback(url, null);
  }

  public static void initSession(Action<Dictionary<string, object>, string> callback) {
    Dictionary<string, object> parameters = new Dictionary<string, object> {
      { "+clicked_branch_link", Setting("BRANCH_REFERRED") },
      { "+is_first_session", firstSession }
    };
    firstSession = false;
    Debug.Log("Branch session started");
    callback(parameters, null);
  }

  public static void loadRewards(Action<bool, string> callback) {
    Debug.Log("Branch rewards loaded");
    callback(true, null);
  }

  public static int getCredits() {
    return credits;
  }

  public static void redeemRewards(int count) {
    credits = Math.Max(0, credits - count);
    Debug.Log("Branch redeemed " + count + ", " + credits + " left");
  }

  public static void userCompletedAction(string action) {
    Debug.Log("Branch action " + action);
  }
}
