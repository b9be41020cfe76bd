  /*
   * Drives the on-screen state of each scene in the cricket bowling game: its menus, score and
   * bonus panels, spin display, rules and tip alerts, ads, sharing and Google Play Games
   * reporting. Awake reads the active scene name into currentScene and sets up a random spin for
   * the spin scenes. Start then loads that scene's saved best score, bonus trophies and unlock
   * flag through GameManager and decides which panels and alerts to show. While playing, SetScore
   * counts each point, and GameOver ends the innings. Trophies build up through AddBonusPoint
   * until UnlockNextLevel sets the next scene's unlock flag. Pause and UnPause switch
   * Time.timeScale between 0 and 1 around modal panels and scene loads.
   */
  using System.Collections;
  using System.Collections.Generic;
  using UnityEngine;
  using UnityEngine.UI;
  using UnityEngine.SceneManagement;
  using PaperPlaneTools;
  using EasyMobile;

  public class UIManager : MonoBehaviour {
   	 //singleton
	    private static UIManager instance;
	    /// <summary>
	    /// Finds the scene's UIManager the first time it is read and caches it. A destroyed
	    /// instance compares equal to null in Unity, so after a scene load the next read looks up
	    /// the new scene's manager.
	    /// </summary>
	    public static UIManager Instance
	    {
	    	get {
	    		if (instance == null)
	    		{
	    			instance = FindObjectOfType(typeof(UIManager)) as UIManager;
	    		}
	    		return instance;
	    	}
	    }

      //UI objects
      public GameObject 								gameOverPanel;
      public GameObject 								scorePanel;
      public GameObject 								directionPanel;
      public GameObject 								bonusPanel;
      public GameObject 								alertNativeWindow;
      public GameObject 								shareAlertWindow;
      public GameObject 								ball;
      public GameObject 								quitPanel;
      public GameObject 								quitbutton;
      public GameObject 								helpbutton;
      public GameObject 								unlockMsgPanel;
      public GameObject 								bonusMsgPanel;
      public GameObject 								rulesPanel;
      public GameObject 								arrow;
      public Text 									  spinType;
      public Text 									  spinAmount;
      /// <summary>
      /// Spin deviation shown to the player, 0 to 50 when set from Awake.
      /// </summary>
      public int 										    amount;
      /// <summary>
      /// Spin direction: 1 for off spin, -1 for leg spin.
      /// </summary>
      public int 										    dir;
      public Text 									  scoreText;
      public Text 									  bestScoreText;
      public Text 									  bonusScoreText;
      public GameObject 								bowledText;
      public Text 									  gameOverScoreText;
      //Variables
      private int 									score;
      private int 									bestScore;
      private int 									bonusScore;
      /// <summary>
      /// Set in Start when the bonus panel should be shown for this scene.
      /// </summary>
      private bool 									showBonPanel;
      private string 								currentScene;
      /// <summary>
      /// Day saved by the last DifferentDay call that found a new day, read once in Start.
      /// </summary>
      private string 								prevDay;
      /// <summary>
      /// True when the level after this scene is already open; SpinTwin always sets it, so that
      /// scene never earns trophies.
      /// </summary>
      private bool 									levelUnlocked;
      private bool 									showgamerules;
      private bool 									rulesMsgs;
      /// <summary>
      /// Cleared by GameOver when a reward unlock or share prompt takes the screen, which skips the
      /// interstitial after the delay.
      /// </summary>
      private bool 									showIntAd;
      private int                   shareBonusPoint;
      /// <summary>
      /// Set only when a reward reported through GPlayManager unlocks the level, so UnlockNextLevel
      /// shows the referral alert instead of the animated panel.
      /// </summary>
      private bool 									isShareBon;
      /// <summary>
      /// Set for a referred player's first Rookie game, so AddBonusPoint shows the referral alert
      /// instead of the bonus animation.
      /// </summary>
      private bool					        referredUser;
      /// <summary>
      /// True only in Rookie, OffSpin and LegSpin, the scenes where GameOver may grant or offer a
      /// share unlock.
      /// </summary>
      private bool					        addCredit;
      BranchUniversalObject universalObject;
      BranchLinkProperties linkProperties;

      /// <summary>
      /// Indexed by the spin type passed to SetSpinType: 0 is off spin, 1 is leg spin.
      /// </summary>
      public string[] spintypes = new string[] { "OFF SPIN", "LEG SPIN" };

      /// <summary>
      /// Runs before Start so currentScene is set before Start reads it. Any scene name not listed
      /// leaves currentScene null, and every later scene check then fails.
      /// </summary>
      public void Awake()
      {
        if (SceneManager.GetActiveScene ().name == "MainMenu") {
              currentScene = "MainMenu";
        }else if (SceneManager.GetActiveScene ().name == "LevelsMenu") {
           currentScene = "LevelsMenu";
        }else if (SceneManager.GetActiveScene().name == "Rookie") {
          currentScene = "Rookie";
         
        }else if (SceneManager.GetActiveScene().name == "OffSpin") {
          currentScene = "OffSpin";
          SetSpinType(0);
          SetSpinAmount(Random.Range(0, 51));
          
          
        }else if (SceneManager.GetActiveScene().name == "LegSpin") {
          currentScene = "LegSpin";
          SetSpinType(1);
          SetSpinAmount(Random.Range(0, 51));          

        }else if (SceneManager.GetActiveScene().name == "SpinTwin") {
          currentScene = "SpinTwin";
          // Random.Range with int bounds excludes the upper bound, so this picks 0 or 1 and stays
          // inside spintypes.
          SetSpinType(Random.Range(0, 2));
          // Gives a deviation of 0 to 50 inclusive.
          SetSpinAmount(Random.Range(0, 51));          
        }
      }

      void Start() {
      if(currentScene == "LevelsMenu") {
            // The leaderboard prompt shows only while its pref is set and the player is not signed
            // in; ShowLeaderboardMsg clears the pref so it appears once.
            if(GameManager.Instance.GetBoolPrefValue("LeaderboardMsg") && !Social.localUser.authenticated) {
             ShowLeaderboardMsg();
            }
     }
      // Loads the saved innings score, so a reloaded scene carries on from the last stored score.
      score = GameManager.Instance.GetPrefScore();
      prevDay = GameManager.Instance.GetPrefDay();
      showgamerules = GameManager.Instance.GetPrefShowGameRules();
      rulesMsgs = GameManager.Instance.GetPrefRulesMsgs();
      showBonPanel = false;
      levelUnlocked = false; 
      isShareBon = false;
      referredUser = false;
      addCredit = false;

      // Menu scenes skip all gameplay setup below.
      if (currentScene == "MainMenu" || currentScene == "LevelsMenu") {
      }else{
        UnPause();
        if (currentScene == "Rookie") {
          bestScore = GameManager.Instance.GetPrefBestScore("Rookie Best");
          bonusScore = GameManager.Instance.GetPrefBonusScore("Rookie Bonus");
          addCredit = true;
          levelUnlocked = GameManager.Instance.GetBoolPrefValue("Offspin");
          // Carried-over trophies are shown only while the next level is still locked. Otherwise
          // the count is zeroed in memory only and the saved value is left as is.
          if (!levelUnlocked && bonusScore > 0) {
           showBonPanel = true;
         }else{
           bonusScore = 0;
         }
		      // The rating prompt is requested only from the Rookie scene.
		      PaperPlaneTools.RateBox.Instance.Show ();
        }else if (currentScene == "OffSpin") {
          bestScore = GameManager.Instance.GetPrefBestScore("Offspin Best");
          bonusScore = GameManager.Instance.GetPrefBonusScore("Offspin Bonus");
          addCredit = true;
          levelUnlocked = GameManager.Instance.GetBoolPrefValue("Legspin");
          if (!levelUnlocked && bonusScore > 0) {
           showBonPanel = true;
         }else{
           bonusScore = 0;
         }
        }else if (currentScene == "LegSpin") {
          bestScore = GameManager.Instance.GetPrefBestScore("Legspin Best");
          bonusScore = GameManager.Instance.GetPrefBonusScore("Legspin Bonus");
          addCredit = true;
          levelUnlocked = GameManager.Instance.GetBoolPrefValue("Spintwin");
          if (!levelUnlocked && bonusScore > 0) {
           showBonPanel = true;
         }else{
           bonusScore = 0;
         }
        }else if (currentScene == "SpinTwin") {
          bestScore = GameManager.Instance.GetPrefBestScore("Spintwin Best");
          // SpinTwin has no next level, so bonusScore stays 0 and addCredit stays false here.
          levelUnlocked = true;
        }

        
        ShowScores();

        // A best score of 0 with the rules flag set marks the first game in this scene.
        if (bestScore == 0 && showgamerules) {
          
          // A referred player gets one trophy in their first Rookie game. Both prefs are cleared
          // first so the bonus is granted once, and one Branch reward is redeemed to match.
          if (currentScene == "Rookie" && GameManager.Instance.GetBoolPrefValue("ReferredUser") && GameManager.Instance.GetBoolPrefValue("Ref Bonus")) {
            showBonPanel = true;
            referredUser = true;
            GameManager.Instance.SetBoolPrefValue("Ref Bonus", false);
            GameManager.Instance.SetBoolPrefValue("ReferredUser", false);
            Branch.redeemRewards(1);
            // Runs while referredUser is true, so with fewer than 2 trophies the player sees the
            // referral alert. At 2 the level unlocks at once instead.
            AddBonusPoint(1);
          }
          ShowGameRules();
        }

        // Tips appear only when the stored and best scores are both exactly 1 and the tip flag is
        // still set.
        if (score == 1 && bestScore == 1 && rulesMsgs) {
          ShowInstructions();
        }

        // Reset on each scene start so a later GameOver shows an interstitial unless it clears
        // this.
        showIntAd = true;

        // Runs after any referral trophy has been added, so the panel shows the final count. If
        // that count has reached 2, this unlocks the level instead.
        ShowBonusPanel(showBonPanel);
      }
    }

    /// <summary>
    /// Clears its pref before showing anything, so the prompt never repeats even if the player
    /// picks Don't Use.
    /// </summary>
    void ShowLeaderboardMsg () {
           GameManager.Instance.SetBoolPrefValue("LeaderboardMsg", false);

                //show message to inform about top score records

              new Alert("Use Leaderboard?", "You must be connected to \nGoogle Play Games Services \nto access Leaderboard")
                  .SetPositiveButton("Login Now", () => {

                        // The sign-in choice is stored before the login call starts.
                        SetGoogleSignin();
                        GPlayManager.GamesServicesLogin();
                
                    })
                  .SetNeutralButton("Don't Use", () => {
                   

                   })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 .AddOptions(new AlertAndroidOptions
                 {
                        Cancelable = false
                 })
                 .Show(); 
      }

    void SetGoogleSignin() {
       GameManager.Instance.SetBoolPrefValue("GoogleSignin", true);
    }


    /// <summary>
    /// Shows the tip alerts for the current scene, then clears the tip flag so they show once.
    /// UnlockNextLevel sets the flag again for the next level.
    /// </summary>
    void ShowInstructions() {

      if (currentScene == "Rookie") {
        
        ShowRookieMsgs();
        
        
      }else if (currentScene == "OffSpin") {
        
        ShowOffspinMsgs();

      }else if (currentScene == "LegSpin") {
        
        ShowLegspinMsgs();

      }else if (currentScene == "SpinTwin") {
        
        ShowSpintwinMsgs();
      }

      GameManager.Instance.SetPrefRulesMsgs(false);
      
    }

    void ShowRookieMsgs () {

      // Cancelable is not set on this alert, unlike the one after it, so only the second alert
      // blocks dismissal outside its button.
      new Alert("Good Job!!", "Score 10 or more to get a trophy. You need 2 trophies to unlock next level")
                  .SetPositiveButton("OK", () => {
                    
                })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 
                 .Show(); 
      new Alert("Share for Bonus", "Watch out for Share prompts which will unlock new levels")
                  .SetPositiveButton("GOT IT", () => {

                })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 .AddOptions(new AlertAndroidOptions
                 {
                        Cancelable = false
                 })
                 .Show();
    }

    void ShowOffspinMsgs () {

      new Alert("Left To Right", "Off Spin means ball will change direction TOWARDS RIGHT from its actual path")
                  .SetPositiveButton("OK", () => {
                    
                })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 
                 .Show(); 
      new Alert("Deviation Number", "Carefully watch deviation part.\nMore the deviation number,\nmore the ball will spin")
                  .SetPositiveButton("OK", () => {

                })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 .AddOptions(new AlertAndroidOptions
                 {
                        Cancelable = false
                 })
                 .Show();
      new Alert("Unlock Level", "You need 2 trophies\nto unlock next level.\nShare and get levels unlocked")
                  .SetPositiveButton("OK", () => {
                    
                })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 
                 .Show();
    }

    void ShowLegspinMsgs () {

      new Alert("Right to Left", "Leg Spin means ball will change direction TOWARDS LEFT\nCarefully watch deviation no.")
                  .SetPositiveButton("OK", () => {
                    
                })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 
                 .Show(); 
      new Alert("Unlock Level", "You need 2 trophies\nto unlock next level.")
                  .SetPositiveButton("OK", () => {

                })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 .AddOptions(new AlertAndroidOptions
                 {
                        Cancelable = false
                 })
                 .Show();
    }

    void ShowSpintwinMsgs () {

      new Alert("You are Awesome!!", "You must be a Pro by now.\nThis level is combination of all the levels you played so far")
                  .SetPositiveButton("OK", () => {
                    
                })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 
                 .Show(); 
      new Alert("Watch Spin Type", "Carefully watch spin type\nand deviation number,\nbowl accordingly")
                  .SetPositiveButton("OK", () => {

                })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 
                 .Show();
    }

      /// <summary>
      /// Covers the HUD with the rules panel, hides the banner and freezes time until GotRules
      /// runs.
      /// </summary>
      public void ShowGameRules() {
            quitbutton.SetActive(false);
            helpbutton.SetActive(false);
            scorePanel.SetActive(false);
            rulesPanel.SetActive(true);
            EasyMobile.Advertising.HideBannerAd();
            Pause();
      }
      /// <summary>
      /// Undoes ShowGameRules step by step and saves the rules flag as false, so the rules do not
      /// show again until UnlockNextLevel sets the flag.
      /// </summary>
      public void GotRules() {
        UnPause();
        quitbutton.SetActive(true);
        helpbutton.SetActive(true);
        rulesPanel.SetActive(false);
        scorePanel.SetActive(true);
        GameManager.Instance.SetPrefShowGameRules(false);
        EasyMobile.Advertising.ShowBannerAd(BannerAdPosition.Bottom, BannerAdSize.Banner);
      }

      /// <summary>
      /// Turns the ball by a random 25 to 45 degrees around Y, positive for off spin and negative
      /// for leg spin. For leg spin it also flips the arrow and moves the arrow and label. For
      /// example, st 1 with deviation 30 sets dir -1 and rotates the ball by -30. Values other than
      /// 0 and 1 fail at the spintypes lookup.
      /// </summary>
      public void SetSpinType(int st) {
        int deviation = Random.Range (25, 46);
        spinType.text = spintypes[st];
        if (st == 0) {
          dir = 1;
          ball.transform.Rotate(0, deviation, 0);
          
        }else if (st == 1) {
          dir = -1;
          ball.transform.Rotate(0, -deviation, 0);
          // The arrow is only turned for leg spin, so the arrow's default layout is the off-spin
          // one.
          arrow.GetComponent<RectTransform>().Rotate(0, 180, 0);
          Vector2 temp = arrow.GetComponent<RectTransform>().anchoredPosition;
          temp.x = 40;
          arrow.GetComponent<RectTransform>().anchoredPosition = temp;
          temp = spinType.rectTransform.anchoredPosition;
          temp.x = -20;
          spinType.rectTransform.anchoredPosition = temp;
        }
      }

      public void SetSpinAmount(int amt) {
        amount = amt;
        spinAmount.text = amt + " CM"; 
      }

      /// <summary>
      /// Moves the direction panel to the side opposite a small input. For example, xValue -0.05
      /// sets x to 138, and 0.05 sets x to -138. Values of 0.11 or more in size, in either
      /// direction, leave the panel where it is.
      /// </summary>
      public void MoveDirectionPanel(float xValue) {
        Vector2 temp = directionPanel.GetComponent<RectTransform>().anchoredPosition;
        if (xValue <= 0 && xValue > -0.11f) {
          temp.x = 138;
          directionPanel.GetComponent<RectTransform>().anchoredPosition = temp;
        }else if (xValue > 0 && xValue < 0.11f) {
          temp.x = -138;
          directionPanel.GetComponent<RectTransform>().anchoredPosition = temp;
        }
      }

      public int getBestScore () {
        return bestScore;
      }

      /// <summary>
      /// Each point is saved at once. The tenth point earns a trophy while the next level is
      /// locked, and otherwise the bowled animation plays. A new best is saved per scene, and best
      /// scores above 5 play applause. Achievements are checked on every point.
      /// </summary>
      public void SetScore() {
       score++;
       scoreText.text = "Score : " + score;
       GameManager.Instance.SetPrefScore(score);
       // Only the exact score of 10 counts, so a trophy is earned at most once per innings.
       if (score == 10 && !levelUnlocked) {
          AddBonusPoint(1);
        }else {
          ShowBowledText();
        }
       if (score > bestScore) {
         bestScore = score;
         SetBestScore();
         bestScoreText.text = "Best : " + bestScore;
         if (bestScore > 5) {
           SoundController.Instance.playSound("clap");
         }
       }
       ReportAchievement();
      }

    void ShowBowledText () {
        bowledText.SetActive(true);
        bowledText.GetComponent<Animator>().enabled = true;
      }

      /// <summary>
      /// Writes the best score under the key for the current scene; other scenes store nothing.
      /// </summary>
      public void SetBestScore() {
       if (currentScene == "Rookie") {
         GameManager.Instance.SetPrefBestScore("Rookie Best", bestScore);
       }else if (currentScene == "OffSpin") {
         GameManager.Instance.SetPrefBestScore("Offspin Best", bestScore);
       }else if (currentScene == "LegSpin") {
         GameManager.Instance.SetPrefBestScore("Legspin Best", bestScore);
       }else if (currentScene == "SpinTwin") {
         GameManager.Instance.SetPrefBestScore("Spintwin Best", bestScore);
       }
      }

      /// <summary>
      /// Adds trophies and saves them for the scene. Reaching 2 unlocks the next level and resets
      /// the count to 0 before saving. For example, holding 1 and adding 1 gives 2, which unlocks
      /// and stores 0. The label updates only while the bonus panel is visible.
      /// </summary>
      public void AddBonusPoint(int point) {
        bonusScore += point;
        if (bonusPanel.activeSelf) {
          bonusScoreText.text = "X  " + bonusScore;
        }
        if (bonusScore >= 2) {
          UnlockNextLevel();
          bonusScore = 0;          
        }else if(referredUser) {
          string msg = "Congrats!!! Your friend has awarded you one Bonus Man of the Match trophy";
          new Alert("Referral Bonus!!",msg)
                .SetPositiveButton("OK", () => {

              })
               .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
               .AddOptions(new AlertAndroidOptions
               {
                      Cancelable = false
               })
               .Show();                   
        }else {
            bonusMsgPanel.SetActive(true);
            bonusMsgPanel.GetComponent<Animator>().enabled = true;
            SoundController.Instance.playSound("bonusmsg");          
        }
        
        // Saves after any reset above, so a completed unlock stores 0.
        SetBonusScore();
      }

      /// <summary>
      /// SpinTwin has no bonus key, so its trophies are never stored.
      /// </summary>
      public void SetBonusScore() {
       if (currentScene == "Rookie") {
         GameManager.Instance.SetPrefBonusScore("Rookie Bonus", bonusScore);
       }else if (currentScene == "OffSpin") {
         GameManager.Instance.SetPrefBonusScore("Offspin Bonus", bonusScore);
       }else if (currentScene == "LegSpin") {
         GameManager.Instance.SetPrefBonusScore("Legspin Bonus", bonusScore);
       }
      }

      /// <summary>
      /// Sets both rules and tip flags so the next level opens with its rules and tips. Then it
      /// shows the referral alert or the unlock animation, depending on isShareBon, and finally
      /// saves the next scene's unlock flag. That flag is the same key that Start reads as
      /// levelUnlocked for this scene. Completion is reported at 100 percent along with a level-up
      /// analytics event.
      /// </summary>
      void UnlockNextLevel(){
        GameManager.Instance.SetPrefShowGameRules(true);
        GameManager.Instance.SetPrefRulesMsgs(true);
      if (isShareBon) {
        string msg = "You have Unlocked Next Level by referring Bowled to your friends";
        new Alert("Congrats!!",msg)
                .SetPositiveButton("OK", () => {

              })
               .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
               .AddOptions(new AlertAndroidOptions
                {
                       Cancelable = false
                })
               .Show();
      }else{
        unlockMsgPanel.SetActive(true);
        unlockMsgPanel.GetComponent<Animator>().enabled = true;
        SoundController.Instance.playSound("unlocklevel");
        }
      
        if (currentScene == "Rookie") {
          GameManager.Instance.SetBoolPrefValue("Offspin", true);
          Social.ReportProgress("YOUR_ACHIEVEMENT_BASIC_CRICKETER_ID", 100.0f, (bool success) => {});
          Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventLevelUp, Firebase.Analytics.FirebaseAnalytics.ParameterLevel, "YOUR_ACHIEVEMENT_BASIC_CRICKETER_ID");
          
        }else if (currentScene == "OffSpin") {
          GameManager.Instance.SetBoolPrefValue("Legspin", true);
          Social.ReportProgress("YOUR_ACHIEVEMENT_OFF_SPIN_BEGINNER_ID", 100.0f, (bool success) => {});
          Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventLevelUp, Firebase.Analytics.FirebaseAnalytics.ParameterLevel, "YOUR_ACHIEVEMENT_OFF_SPIN_BEGINNER_ID");
          
        }else if (currentScene == "LegSpin") {
          GameManager.Instance.SetBoolPrefValue("Spintwin", true);
          Social.ReportProgress("YOUR_ACHIEVEMENT_LEG_SPIN_BEGINNER_ID", 100.0f, (bool success) => {});
          Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventLevelUp, Firebase.Analytics.FirebaseAnalytics.ParameterLevel, "YOUR_ACHIEVEMENT_LEG_SPIN_BEGINNER_ID");
          
        }
      }

      public int GetScore () {
        return score;
      }

      public int GetHighScore () {
        return bestScore;
      }

      /// <summary>
      /// Offers a share. Share Now goes on to ShareBonus and its Branch link; Later does nothing.
      /// </summary>
      public void showShareWindow() {
               string infoMsg = "Share the game with friends, for each friend you refer, your next level gets unlocked\n\nEach of your friends also \nget 1 bonus trophy";
               new Alert("Share Bonus", infoMsg)
                  .SetPositiveButton("Share Now", () => {
                        ShareBonus();
                
                    })
                  .SetNeutralButton("Later", () => {
                   
                   })
                 .SetAdapter(shareAlertWindow.GetComponent<IAlertPlatformAdapter>())
                 .AddOptions(new AlertAndroidOptions
                 {
                        Cancelable = false
                 })
                 .Show(); 
      }

      public void showLongSwipeWindow() {
        string message = "Long Swipe Needed!!!\nSwipe the ball towards stumps";
        new Alert("That's Too Short", message)
                .SetPositiveButton("OK", () => {

              })
               .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
               .Show();
      }

      /// <summary>
      /// Clears any pause before loading, because Time.timeScale is global and carries into the
      /// next scene. The other scene-loading buttons below follow the same order.
      /// </summary>
      public void Play() {
        UnPause();
        LevelsMenu();
      }

      public void PlayFlatTrack() {
        UnPause();
        SceneManager.LoadScene("Rookie");
      }

      public void PlayOffSpin() {
        UnPause();
        SceneManager.LoadScene("OffSpin");
      }

      public void PlayLegSpin() {
        UnPause();
        SceneManager.LoadScene("LegSpin");
      }

      public void PlaySpinTwin() {
        UnPause();
        SceneManager.LoadScene("SpinTwin");
      }

      public void Back() {
        UnPause();
        SceneManager.LoadScene("MainMenu");
      }

      /// <summary>
      /// Resets the saved innings score so the next game starts at 0, and reports the best score
      /// before leaving.
      /// </summary>
      public void QuitGame() {
        UnPause();
        GameManager.Instance.SetPrefScore(0);
        ReportLeaderboard();
        LevelsMenu();
      }

      void LevelsMenu() {
        SceneManager.LoadScene("LevelsMenu");
      }

      /// <summary>
      /// Reloads the active scene, which runs Awake and Start again with a new random spin.
      /// </summary>
      public void Restart() {
        UnPause();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
      }

      public void Resume() {
        UnPause();
        quitbutton.SetActive(true);
        helpbutton.SetActive(true);
        quitPanel.SetActive(false);
      }

      /// <summary>
      /// Pauses behind the quit panel and tries an interstitial; Resume undoes the panel and the
      /// pause.
      /// </summary>
      public void ShowQuitPanel() {
        quitbutton.SetActive(false);
        helpbutton.SetActive(false);
        quitPanel.SetActive(true);
        Pause();
        ShowQuitAd();
      }

      public void ShowScores() {
       scoreText.text = "Score : " + score;
       bestScoreText.text = "Best : " + bestScore; 
      }

      /// <summary>
      /// Does nothing when showBPanel is false. With 2 or more trophies it unlocks the next level
      /// and saves a count of 0 without showing the panel. Otherwise it shows the panel with the
      /// current count.
      /// </summary>
      public void ShowBonusPanel (bool showBPanel) {
        if (showBPanel) {
          if (bonusScore >= 2) {
          UnlockNextLevel();
          bonusScore = 0;
          SetBonusScore();
        }else {

        bonusPanel.SetActive(true);
        bonusScoreText.text = "X  " + bonusScore;
       }
        }
      }

      /// <summary>
      /// Only changes a time scale of exactly 1, so other time scales are left alone; UnPause
      /// likewise only changes exactly 0.
      /// </summary>
      public void Pause() {
        if(Time.timeScale == 1) {
          Time.timeScale = 0;
        }
        
      }

      public void UnPause() {
        if (Time.timeScale == 0) {
          Time.timeScale = 1;
        }
        
      }

      //Share & Rating Methods

      public void Rate () {
        Application.OpenURL("market://details?id=com.dalnenia.bowled");
      }

      /// <summary>
      /// Picks one of the two messages; GetRandomNum's upper bound is excluded, so the index is 0
      /// or 1.
      /// </summary>
      public void ShareGame () {
        string title = "Share This Game Using";
        string message = "Get Bonus Man of the Match Trophy!!";
        string[] shareMsgs = {
                    "Get One Bonus Man of the Match Trophy in this challenging cricket game", 
                    "Have you played Bowled cricket yet? I am loving it"
                 };

        string msg = shareMsgs[GetRandomNum(0, shareMsgs.Length)];
        
        CreateBranchLink(title, message, msg);
      }

      public void ShareScore () {
        string title = "Share Your Score Using";
        string message = "Can you beat my score?";
        string[] shareMsgs = {
                    "Can you beat my record score of " + bestScore + " in this cricket game", 
                    "You are gonna love this game, wonderful time killer"
                 };
        string msg = shareMsgs[GetRandomNum(0, shareMsgs.Length)];
        CreateBranchLink(title, message, msg);
      }

      /// <summary>
      /// Asks Branch for a short link tagged with the share feature and the current scene as its
      /// stage. When it arrives, the link is appended to msg and an Android plain-text send intent
      /// is started from the Unity activity. If anything in the try block throws, a
      /// connection-error alert is shown instead.
      /// </summary>
      public void CreateBranchLink (string msgTitle, string msgSubject, string msg) {
          string uri = 
              string.Empty;
          try {
          universalObject = new BranchUniversalObject();
          linkProperties = new BranchLinkProperties();
          
          linkProperties.feature = "share";
          linkProperties.stage = currentScene;

          Branch.getShortURL(universalObject, linkProperties, 
                 (string url, string error) => {
                   // When Branch reports an error, the last saved share URL is used. A successful
                   // URL is saved as that fallback for next time.
                   if (error != null) {
                     uri = GameManager.Instance.GetPrefShareURL();
                   }else {
                     uri = url;
                     GameManager.Instance.SetDefaultURL(url);
                   }
                   msg = msg + " " + uri;
                   

          AndroidJavaClass intent =
            new AndroidJavaClass("android.content.Intent");
          AndroidJavaObject intentObject = 
            new AndroidJavaObject ("android.content.Intent");
          intentObject.Call<AndroidJavaObject>("setAction", 
          intent.GetStatic<string>("ACTION_SEND"));
          intentObject.Call<AndroidJavaObject>("setType", "text/plain");

          intentObject.Call<AndroidJavaObject>("putExtra", 
            intent.GetStatic<string>("EXTRA_TEXT"), msg);

          intentObject.Call<AndroidJavaObject>("putExtra", 
            intent.GetStatic<string>("EXTRA_SUBJECT"), msgSubject);

          intentObject.Call<AndroidJavaObject>("putExtra", 
            intent.GetStatic<string>("EXTRA_TITLE"), msgTitle);

          AndroidJavaClass unity = 
         new AndroidJavaClass("com.unity3d.player.UnityPlayer");
          AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>
           ("currentActivity");
          currentActivity.Call("startActivity", intentObject);
          // Sent right after the send activity is started.
          Branch.userCompletedAction("Share Completed");
                 });
        }catch (System.Exception) { 
            string message = "It seems there is a problem. Please check whether you are connected to internet";
            new Alert("Connection Error", message)
                .SetPositiveButton("OK", () => {

              })
               .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
               .Show();

        }
      }

      void ShowSharedMessage () {
        string message = "We will unlock your level after any of your referred friends install and play the game";
        new Alert("Thank You!!", message)
                .SetPositiveButton("OK", () => {

              })
               .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
               .Show();
      }

      /// <summary>
      /// GetRandomNum(1,5) returns 1 to 4, so 2 and 4 share the score and 1 and 3 share the game,
      /// each half the time.
      /// </summary>
      public void ShareBonus () {
        Branch.userCompletedAction("Share Started");
       if (GetRandomNum(1,5)%2== 0) {
         ShareScore();
       }else {
         ShareGame();
       }
      }

      /// <summary>
      /// Unity's int Random.Range, so max is excluded.
      /// </summary>
      int GetRandomNum (int min, int max) {
        return Random.Range(min, max);
      }

      public void Exit() {
        Application.Quit();
      }

      /// <summary>
      /// Ending an innings resets the saved score. In Rookie, OffSpin and LegSpin, with the next
      /// level still locked, it then does one of two things. A pending reward from GPlayManager
      /// unlocks the level and marks the bonus as taken. Otherwise, on a new day with no bonus
      /// taken yet, it shows the share prompt. Either path skips the interstitial.
      /// </summary>
      public void GameOver() {
       GameManager.Instance.SetPrefScore(0);
       if (addCredit && !levelUnlocked) {
          if (GPlayManager.addRewards) {
          GameManager.Instance.SetBoolPrefValue("Got Bonus", true);
          GPlayManager.addRewards = false;
          isShareBon = true;
          showIntAd = false;
          UnlockNextLevel();
          }else if (DifferentDay() && !GameManager.Instance.GetBoolPrefValue("Got Bonus")) {
            showIntAd = false;
            showShareWindow();
          }      

       }
       scorePanel.SetActive(false);
       bonusPanel.SetActive(false);
       quitbutton.SetActive(false);
       helpbutton.SetActive(false);
       gameOverPanel.SetActive(true);
       gameOverPanel.GetComponent<Animator>().enabled = true;
       gameOverScoreText.text = "Score : " + score + "\nBest : " + bestScore;
       SoundController.Instance.playSound("gameover");
       ReportAchievement();
       // Waits before pausing so the game-over animation and sound can play.
       StartCoroutine(DelayBeforeEnd(1.5f));
      }

      /// <summary>
      /// Pause comes after the wait because WaitForSeconds runs on scaled time, and pausing first
      /// would stop the wait from ending.
      /// </summary>
      IEnumerator DelayBeforeEnd(float time) {
        yield return new WaitForSeconds(time);
        Pause();
        

        if (showIntAd) {
          ShowFullAd();
        }
      }

      public void GameOverExit () {
         UnPause();
         ReportLeaderboard();
         SceneManager.LoadScene("MainMenu");
      }

      /// <summary>
      /// Compares today with the day loaded in Start. On a new day it stores today and returns
      /// true; prevDay itself is not updated here.
      /// </summary>
      bool DifferentDay() {
        string today = GameManager.Instance.GetToday();
       if (today.Equals(prevDay)) {
        return false;
       }
       GameManager.Instance.SetPrefDay(today);
       return true;
      }

      /// <summary>
      /// Opens the achievements screen when signed in, and otherwise offers a login that also
      /// stores the sign-in choice.
      /// </summary>
      public void ShowAchievement () {
        
        if (Social.localUser.authenticated) {
          Social.ShowAchievementsUI();
        }else {
          new Alert("Please Login", "You must be connected to \nGoogle Play Games Services \nto access this feature")
                  .SetPositiveButton("Login Now", () => {

                        SetGoogleSignin();
            		       GPlayManager.GamesServicesLogin();
                
                    })
                  .SetNeutralButton("Later", () => {
                   
                   })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 .AddOptions(new AlertAndroidOptions
                 {
                        Cancelable = false
                 })
                 .Show(); 

        }
      }

      public void ShowLeaderboard () {
        
        if (Social.localUser.authenticated) {
          Social.ShowLeaderboardUI();
        }else {
          new Alert("Please Login", "You must be connected to \nGoogle Play Games Services \nto access this feature")
                  .SetPositiveButton("Login Now", () => {

                        SetGoogleSignin();
            		       GPlayManager.GamesServicesLogin();
                
                    })
                  .SetNeutralButton("Later", () => {
                   
                   })
                 .SetAdapter(alertNativeWindow.GetComponent<IAlertPlatformAdapter>())
                 .AddOptions(new AlertAndroidOptions
                 {
                        Cancelable = false
                 })
                 .Show(); 

        }
      }

      /// <summary>
      /// Picks the leaderboard by build index 2 to 5 rather than by currentScene; any other index
      /// reports nothing. The analytics event is logged only when the score report succeeds.
      /// </summary>
      public void ReportLeaderboard () {
        switch (SceneManager.GetActiveScene().buildIndex) {
          case 2:
          Social.ReportScore(bestScore, "YOUR_LEADERBOARD_BASIC_CRICKETER_ID", (bool success) => {
      		  if (success) {
      		  	Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventPostScore, "YOUR_LEADERBOARD_BASIC_CRICKETER_ID", bestScore);
      		  }
          });
        break;
        case 3:
          Social.ReportScore(bestScore, "YOUR_LEADERBOARD_OFF_SPINNERS_CHOICE_ID", (bool success) => {
      		if (success) {
      			Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventPostScore, "YOUR_LEADERBOARD_OFF_SPINNERS_CHOICE_ID", bestScore);
      		}
          });
        break;
        case 4:
          Social.ReportScore(bestScore, "YOUR_LEADERBOARD_LEG_SPIN_SPECIALIST_ID", (bool success) => {
      		if (success) {
      			Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventPostScore, "YOUR_LEADERBOARD_LEG_SPIN_SPECIALIST_ID", bestScore);
      		}
          });
       break;
       case 5:
        Social.ReportScore(bestScore, "YOUR_LEADERBOARD_SPIN_TWINSPIN_KING_ID", (bool success) => {
    		if (success) {
    			Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventPostScore, "YOUR_LEADERBOARD_SPIN_TWINSPIN_KING_ID", bestScore);
    		}
        });
        break;
        default:
        break;
      }
      }

      /// <summary>
      /// Reports at most one achievement per call: the first threshold met, checked from the
      /// highest down. For example, a score of 250 at build index 2 reports only the branch for
      /// scores over 199. Build indexes 3 and 4 give nothing below 100. This runs after every point
      /// and at game over.
      /// </summary>
      public void ReportAchievement () {
        switch (SceneManager.GetActiveScene().buildIndex) {
          case 2:
            if (score > 499) {

              Social.ReportProgress("YOUR_ACHIEVEMENT_CENTURY_MAKER_ID", 100.0f, (bool success) => {});
              Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_CENTURY_MAKER_ID");
           
            
            }else if (score > 199) {
              Social.ReportProgress("YOUR_ACHIEVEMENT_FIFTY_PLUS_SCORER_ID", 100.0f, (bool success) => {});
              Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_FIFTY_PLUS_SCORER_ID");
            
            } else if (score > 99) {
              
            Social.ReportProgress("YOUR_ACHIEVEMENT_FIFTEEN_PLUS_SCORER_ID", 100.0f, (bool success) => {}); 
            Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_FIFTEEN_PLUS_SCORER_ID");

            } else if (score > 49) {
              
            Social.ReportProgress("YOUR_ACHIEVEMENT_TEN_PLUS_SCORER_ID", 100.0f, (bool success) => {});
            Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_TEN_PLUS_SCORER_ID");
            
           }
        break;
        case 3:
          if (score > 199) {

        	    Social.ReportProgress("YOUR_ACHIEVEMENT_OFF_SPIN_SMART_ID", 100.0f, (bool success) => {});
        	    Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_OFF_SPIN_SMART_ID");

            	  
            }else if (score > 99) {
              
              Social.ReportProgress("YOUR_ACHIEVEMENT_OFF_SPIN_MARVEL_ID", 100.0f, (bool success) => {});
              Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_OFF_SPIN_MARVEL_ID");

            }
        break;
        case 4:
          if (score > 199) {

              Social.ReportProgress("YOUR_ACHIEVEMENT_LEG_SPIN_PRO_ID", 100.0f, (bool success) => {});
              Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_LEG_SPIN_PRO_ID");

            }else if (score > 99) {
              
              Social.ReportProgress("YOUR_ACHIEVEMENT_LEG_SPIN_MASTER_ID", 100.0f, (bool success) => {});
              Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_LEG_SPIN_MASTER_ID");

            }
        break;
      case 5:
          if (score > 499) {

              Social.ReportProgress("YOUR_ACHIEVEMENT_ALL_SPIN_KING_ID", 100.0f, (bool success) => {});
              Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_ALL_SPIN_KING_ID");

            }else if (score > 199) {
              Social.ReportProgress("YOUR_ACHIEVEMENT_SPIN_GUIDE_ID", 100.0f, (bool success) => {});
              Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_SPIN_GUIDE_ID");
            
            }else if (score > 99) {
              
              Social.ReportProgress("YOUR_ACHIEVEMENT_FOUR_FIFTY_SCORER_ID", 100.0f, (bool success) => {});
            Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement, Firebase.Analytics.FirebaseAnalytics.ParameterAchievementId, "YOUR_ACHIEVEMENT_FOUR_FIFTY_SCORER_ID");

            }
        break;

          
          default:
          break;
        }
     }

   
    /// <summary>
    /// The quit panel uses the same interstitial path as game over.
    /// </summary>
    public void ShowQuitAd () {

            ShowFullAd();
    }

    /// <summary>
    /// Shows an interstitial only when one is already loaded; otherwise nothing happens.
    /// </summary>
    public void ShowFullAd () {
      
      bool isLoaded = Advertising.IsInterstitialAdReady();

      if (isLoaded) {
        Advertising.ShowInterstitialAd();
      }
       
    }
  }
