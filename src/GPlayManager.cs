  using System.Collections.Generic;
  using UnityEngine;

  /// <summary>
  /// Games services sign-in and Branch referrals, in the MainMenu scene.
  /// </summary>
  public class GPlayManager : MonoBehaviour {
      // A referral reward waiting: UIManager.GameOver unlocks the next level with it and clears it.
      public static bool addRewards;

      void Start() {
        // UIManager.SetGoogleSignin stores the choice, so later starts sign in at once.
        if (GameManager.Instance.GetBoolPrefValue("GoogleSignin")) {
          GamesServicesLogin();
        }
        // An install opened from a friend's link, in its first session, gets the referral bonus
        // that UIManager.Start gives on the first visit to Rookie.
        Branch.initSession((Dictionary<string, object> parameters, string error) => {
          if ((bool)parameters["+clicked_branch_link"] && (bool)parameters["+is_first_session"]) {
            GameManager.Instance.SetBoolPrefValue("ReferredUser", true);
            GameManager.Instance.SetBoolPrefValue("Ref Bonus", true);
          }
        });
        // A credit earned by referring a friend is taken one at a time, as one waiting reward.
        Branch.loadRewards((bool changed, string error) => {
          if (Branch.getCredits() > 0) {
            Branch.redeemRewards(1);
            addRewards = true;
          }
        });
      }

      public static void GamesServicesLogin() {
        Social.localUser.Authenticate((bool success) => {});
      }
  }
