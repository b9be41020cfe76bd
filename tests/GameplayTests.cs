/*
 * Drives the game through UIManager's public methods, on top of GameTest's fresh install. Each
 * test acts through UIManager, SceneManager.LoadScene and the open alerts. It then checks stored
 * prefs through GameManager, the state of scene objects, the records the Social and Branch stubs
 * keep, and the lines the stubs print into Output. Output starts only after the base constructor's
 * load, so a substring check sees just what the test caused. Reloading MainMenu inside a test
 * reruns GPlayManager's sign-in and Branch start-up with the settings made just before.
 */
using System;
using System.Text.RegularExpressions;
using PaperPlaneTools;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One short test for each thing the game does for a player, from opening it to quitting.
/// </summary>
public class GameplayTests : GameTest {
    [Fact]
    public void OpeningTheGameSignsInMarksAReferredInstallAndTakesOneCredit() {
      Game.SetBoolPrefValue("GoogleSignin", true);
      Environment.SetEnvironmentVariable("BRANCH_REFERRED", "1");
      Branch.credits = 2;
      // Branch.firstSession was set back to true after the base constructor's load, so this reload
      // runs GPlayManager.Start as a first, referred session.
      SceneManager.LoadScene("MainMenu");
      Assert.True(Social.localUser.authenticated);
      Assert.True(Game.GetBoolPrefValue("ReferredUser") && Game.GetBoolPrefValue("Ref Bonus"));
      Assert.True(GPlayManager.addRewards);
      // Of the two credits, only one is redeemed per start, leaving 1.
      Assert.Equal(1, Branch.credits);
    }

    [Fact]
    public void ButtonsMoveBetweenTheScreensAndResumeTime() {
      UI.Pause();
      UI.Play();
      Assert.Equal(("LevelsMenu", 1f), (Scene, Time.timeScale));
      UI.PlayFlatTrack();
      Assert.Equal("Rookie", Scene);
      UI.PlayOffSpin();
      Assert.Equal("OffSpin", Scene);
      UI.PlayLegSpin();
      Assert.Equal("LegSpin", Scene);
      UI.PlaySpinTwin();
      Assert.Equal("SpinTwin", Scene);
      UI.Back();
      Assert.Equal("MainMenu", Scene);
      UIManager before = UI;
      UI.Pause();
      UI.Restart();
      // LoadScene marks the old scene's objects destroyed, and a destroyed Object compares equal
      // to null, so this shows that Restart reloaded the scene.
      Assert.True(before == null);
      Assert.Equal(("MainMenu", 1f), (Scene, Time.timeScale));
    }

    [Fact]
    public void TheLeaderboardPromptSignsInOnLoginNow() {
      UI.Play();
      // LeaderboardMsg reads true on a fresh install, so the first Play asks about the
      // leaderboard.
      Assert.Equal(new[] { "Use Leaderboard?" }, Alerts);
      Press("Login Now");
      Assert.True(Social.localUser.authenticated && Game.GetBoolPrefValue("GoogleSignin"));
    }

    [Fact]
    public void EachLevelSetsUpItsSpinAndTurnsTheBall() {
      SceneManager.LoadScene("OffSpin");
      Assert.Equal("OFF SPIN", UI.spinType.text);
      Assert.InRange(BallTurn(), 25, 45);
      Assert.DoesNotContain("arrow", Output);
      Assert.InRange(UI.amount, 0, 50);
      Assert.Equal(UI.amount + " CM", UI.spinAmount.text);
      SceneManager.LoadScene("LegSpin");
      Assert.Equal("LEG SPIN", UI.spinType.text);
      Assert.InRange(BallTurn(), -45, -25);
      Assert.Contains("arrow turned by (0, 180, 0)", Output);
      Assert.Equal(40, UI.arrow.GetComponent<RectTransform>().anchoredPosition.x);
      Assert.Equal(-20, UI.spinType.rectTransform.anchoredPosition.x);
      SceneManager.LoadScene("SpinTwin");
      Assert.Contains(UI.spinType.text, UI.spintypes);
    }

    /// <summary>
    /// Reads y from the last ball-turn line, so after several loads it gives the turn of the scene
    /// loaded last.
    /// </summary>
    int BallTurn() {
      return int.Parse(Regex.Matches(Output, @"ball turned by \(0, (-?\d+), 0\)")[^1].Groups[1].Value);
    }

    [Fact]
    public void AFirstVisitShowsTheRulesUntilGotRules() {
      SceneManager.LoadScene("Rookie");
      Assert.Equal(("Score : 0", "Best : 0"), (UI.scoreText.text, UI.bestScoreText.text));
      Assert.Contains("rate prompt shown", Output);
      Assert.True(UI.rulesPanel.activeSelf);
      // Scenes builds these three shown, so here the rules screen has hidden them.
      Assert.False(UI.scorePanel.activeSelf || UI.quitbutton.activeSelf || UI.helpbutton.activeSelf);
      Assert.Contains("banner ad hidden", Output);
      Assert.Equal(0, Time.timeScale);
      UI.GotRules();
      Assert.False(UI.rulesPanel.activeSelf);
      Assert.True(UI.scorePanel.activeSelf && UI.quitbutton.activeSelf && UI.helpbutton.activeSelf);
      Assert.Contains("banner ad shown", Output);
      Assert.Equal(1, Time.timeScale);
      UI.Restart();
      Assert.False(UI.rulesPanel.activeSelf);
    }

    [Fact]
    public void TheFirstPointEverOnALevelBringsItsTipsOnce() {
      Play("Rookie");
      UI.SetScore();
      UI.Restart();
      // The tips appear on the reload after the first point, in the order Alert.open keeps them,
      // oldest first.
      Assert.Equal(new[] { "Good Job!!", "Share for Bonus" }, Alerts);
      // Clearing the list closes the alerts without running any button action.
      Alert.open.Clear();
      UI.Restart();
      Assert.Empty(Alerts);
    }

    [Fact]
    public void APointIsShownAndStoredWithTheNewBest() {
      Play("Rookie");
      UI.SetScore();
      Assert.Equal(("Score : 1", "Best : 1"), (UI.scoreText.text, UI.bestScoreText.text));
      Assert.Equal((1, 1), (Game.GetPrefScore(), Game.GetPrefBestScore("Rookie Best")));
      Assert.True(UI.bowledText.activeSelf && UI.bowledText.GetComponent<Animator>().enabled);
      Score(4);
      // After 1 + 4 = 5 points there is no clap yet; the sixth point brings it.
      Assert.DoesNotContain("sound clap", Output);
      UI.SetScore();
      Assert.Contains("sound clap", Output);
      Score(43);
      // Social keeps reports even while signed out, so an empty dictionary at 49 points means none
      // was made; the 50th point reports this achievement complete.
      Assert.Empty(Social.achievements);
      UI.SetScore();
      Assert.Equal(100, Social.achievements["YOUR_ACHIEVEMENT_TEN_PLUS_SCORER_ID"]);
    }

    [Fact]
    public void TwoTrophiesUnlockTheNextLevel() {
      Game.SetPrefBonusScore("Offspin Bonus", 1);
      Play("OffSpin");
      // RulesMsgs is cleared first, so reading it true below shows that the unlock set it again.
      Game.SetPrefRulesMsgs(false);
      // One stored trophy plus this one makes 2, which unlocks LegSpin; the stored count then goes
      // back to 0 while the text still shows 2.
      UI.AddBonusPoint(1);
      Assert.Equal("X  2", UI.bonusScoreText.text);
      Assert.True(UI.unlockMsgPanel.activeSelf);
      Assert.Contains("sound unlocklevel", Output);
      Assert.True(Game.GetBoolPrefValue("Legspin"));
      Assert.True(Game.GetPrefShowGameRules() && Game.GetPrefRulesMsgs());
      Assert.Equal(100, Social.achievements["YOUR_ACHIEVEMENT_OFF_SPIN_BEGINNER_ID"]);
      Assert.Contains("analytics level_up: level = YOUR_ACHIEVEMENT_OFF_SPIN_BEGINNER_ID", Output);
      Assert.Equal(0, Game.GetPrefBonusScore("Offspin Bonus"));
    }

    [Fact]
    public void AReferredInstallGetsOneTrophyOnItsFirstRookieVisitOnly() {
      Environment.SetEnvironmentVariable("BRANCH_REFERRED", "1");
      // The reload reruns GPlayManager.Start with the referred setting, which stores ReferredUser
      // and Ref Bonus.
      SceneManager.LoadScene("MainMenu");
      UI.PlayFlatTrack();
      Assert.Equal(new[] { "Referral Bonus!!" }, Alerts);
      Assert.True(UI.bonusPanel.activeSelf);
      Assert.Equal("X  1", UI.bonusScoreText.text);
      Assert.Equal(1, Game.GetPrefBonusScore("Rookie Bonus"));
      // Branch.credits is 0 here, so GPlayManager redeems nothing and this line comes from the
      // Rookie visit; the stub keeps the count at 0 rather than going below it.
      Assert.Contains("Branch redeemed 1", Output);
      Alert.open.Clear();
      UI.Restart();
      Assert.Empty(Alerts);
      Assert.Equal(1, Game.GetPrefBonusScore("Rookie Bonus"));
    }

    [Fact]
    public void GameOverShowsTheScoreAndTheShareWindow() {
      Play("Rookie");
      Score(2);
      UI.GameOver();
      Assert.Equal(0, Game.GetPrefScore());
      Assert.True(UI.gameOverPanel.activeSelf && UI.gameOverPanel.GetComponent<Animator>().enabled);
      Assert.Equal("Score : 2\nBest : 2", UI.gameOverScoreText.text);
      Assert.False(UI.scorePanel.activeSelf || UI.bonusPanel.activeSelf || UI.quitbutton.activeSelf || UI.helpbutton.activeSelf);
      Assert.Contains("sound gameover", Output);
      Assert.Equal(new[] { "Share Bonus" }, Alerts);
      Assert.Equal(0, Time.timeScale);
      Assert.DoesNotContain("interstitial", Output);
    }

    [Fact]
    public void LeavingAfterGameOverReportsTheBestToTheLevelsLeaderboard() {
      // Signed in, the report's callback gets true; in the quit test, signed out, the score is
      // still stored but no post_score event follows.
      Social.localUser.authenticated = true;
      Play("LegSpin");
      Score(3);
      UI.GameOver();
      UI.GameOverExit();
      Assert.Equal(3, Social.scores["YOUR_LEADERBOARD_LEG_SPIN_SPECIALIST_ID"]);
      Assert.Contains("analytics post_score: YOUR_LEADERBOARD_LEG_SPIN_SPECIALIST_ID = 3", Output);
      Assert.Equal(("MainMenu", 1f), (Scene, Time.timeScale));
    }

    [Fact]
    public void TheQuitPanelPausesAndQuittingEndsTheRun() {
      Play("SpinTwin");
      UI.SetScore();
      UI.ShowQuitPanel();
      Assert.True(UI.quitPanel.activeSelf);
      Assert.False(UI.quitbutton.activeSelf || UI.helpbutton.activeSelf);
      Assert.Equal(0, Time.timeScale);
      // The ad stub always reports an interstitial as ready, so this shows only that the quit
      // panel asks for one.
      Assert.Contains("interstitial ad shown", Output);
      UI.Resume();
      Assert.False(UI.quitPanel.activeSelf);
      Assert.True(UI.quitbutton.activeSelf && UI.helpbutton.activeSelf);
      Assert.Equal(1, Time.timeScale);
      UI.QuitGame();
      Assert.Equal(0, Game.GetPrefScore());
      Assert.Equal(1, Social.scores["YOUR_LEADERBOARD_SPIN_TWINSPIN_KING_ID"]);
      Assert.DoesNotContain("post_score", Output);
      Assert.Equal("LevelsMenu", Scene);
    }

    [Fact]
    public void AchievementsAndLeaderboardsAskForALoginFirst() {
      UI.ShowLeaderboard();
      Press("Later");
      Assert.Empty(Alerts);
      Assert.False(Social.localUser.authenticated);
      UI.ShowAchievement();
      Assert.Equal(new[] { "Please Login" }, Alerts);
      Press("Login Now");
      Assert.True(Social.localUser.authenticated && Game.GetBoolPrefValue("GoogleSignin"));
      UI.ShowAchievement();
      UI.ShowLeaderboard();
      Assert.Empty(Alerts);
      // Nothing was reported in this test, so both lists are empty and only their headings can be
      // matched.
      Assert.Contains("achievements: ", Output);
      Assert.Contains("leaderboards: ", Output);
    }

    [Fact]
    public void SharingMakesAndStoresALinkAndUsesTheStoredOneOffline() {
      Play("Rookie");
      UI.ShareGame();
      string url = Game.GetPrefShareURL();
      // The stub numbers links across the whole run and never resets the count, so only digits are
      // matched.
      Assert.Matches(@"^https://link\.invalid/\d+\?feature=share&stage=Rookie$", url);
      Assert.Contains("Intent.EXTRA_SUBJECT, Get Bonus Man of the Match Trophy!!)", Output);
      Assert.Contains("Intent.EXTRA_TITLE, Share This Game Using)", Output);
      Assert.Contains("currentActivity.startActivity(android.content.Intent)", Output);
      Assert.Contains("Branch action Share Completed", Output);
      Environment.SetEnvironmentVariable("BRANCH_OFFLINE", "1");
      UI.ShareScore();
      // Two EXTRA_TEXT lines carry the stored link: ShareGame's, and ShareScore's, which falls
      // back on the stored link when there is no connection.
      Assert.Equal(2, Regex.Matches(Output, @"Intent\.EXTRA_TEXT, .* " + Regex.Escape(url) + @"\)").Count);
      UI.GameOver();
      Press("Share Now");
      Assert.Contains("Branch action Share Started", Output);
    }

    [Fact]
    public void RateOpensTheStorePageAndExitQuits() {
      bool quit = false;
      Action onQuit = () => { quit = true; };
      Application.quitting += onQuit;
      UI.Rate();
      UI.Exit();
      // The handler is removed before the asserts, so a failing assert cannot leave it on the
      // static event for later tests.
      Application.quitting -= onQuit;
      Assert.Contains("open URL market://details?id=", Output);
      Assert.True(quit);
    }

    [Fact]
    public void TheDirectionPanelMovesToTheOtherSideNearZero() {
      Play("Rookie");
      RectTransform panel = UI.directionPanel.GetComponent<RectTransform>();
      // Traced: 0 gives 138, 0.1 gives -138, -0.11 leaves -138, -0.1 gives 138 and 0.11 leaves
      // 138; so -0.1 and 0.1 still count as near zero and swap the side, while a size of 0.11
      // keeps it.
      UI.MoveDirectionPanel(0f);
      Assert.Equal(138, panel.anchoredPosition.x);
      UI.MoveDirectionPanel(0.1f);
      Assert.Equal(-138, panel.anchoredPosition.x);
      UI.MoveDirectionPanel(-0.11f);
      Assert.Equal(-138, panel.anchoredPosition.x);
      UI.MoveDirectionPanel(-0.1f);
      Assert.Equal(138, panel.anchoredPosition.x);
      UI.MoveDirectionPanel(0.11f);
      Assert.Equal(138, panel.anchoredPosition.x);
    }

    [Fact]
    public void AShortSwipeShowsItsAlert() {
      Play("Rookie");
      UI.showLongSwipeWindow();
      Assert.Equal(new[] { "That's Too Short" }, Alerts);
    }

    [Fact]
    public void ScoreQueriesGiveTheRunsScoreAndTheBest() {
      Play("Rookie");
      Score(2);
      Assert.Equal(2, UI.GetScore());
      UI.GameOver();
      // After GameOver and a reload the run score is 0, while both best-score queries keep
      // Rookie's best of 2.
      UI.Restart();
      Assert.Equal((0, 2, 2), (UI.GetScore(), UI.getBestScore(), UI.GetHighScore()));
    }
}
