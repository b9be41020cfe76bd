/*
 * Runs xUnit tests against the gameplay rules through the GameTest base. Each test sets shared
 * state directly (stored prefs, Branch and GPlayManager statics, Social.localUser), then drives
 * the game with scene loads, UI calls and Press. It checks the results through stored prefs, panel
 * visibility, the recorded Alerts and Output text. Steps run in order, because each state change
 * must happen before the scene load or UI call that reads it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The rules and branches that the gameplay rests on.
/// </summary>
public class RuleTests : GameTest {
    [Fact]
    public void AFreshInstallReadsItsDefaults() {
      Assert.True(Game.GetBoolPrefValue("LeaderboardMsg") && Game.GetPrefShowGameRules() && Game.GetPrefRulesMsgs());
      Assert.False(Game.GetBoolPrefValue("GoogleSignin") || Game.GetBoolPrefValue("Offspin") || Game.GetBoolPrefValue("Ref Bonus"));
      Assert.Equal((0, 0, 0), (Game.GetPrefScore(), Game.GetPrefBestScore("Rookie Best"), Game.GetPrefBonusScore("Rookie Bonus")));
      Assert.Equal(("", ""), (Game.GetPrefDay(), Game.GetPrefShareURL()));
    }

    [Fact]
    public void OnlyAFirstSessionIsMarkedReferredAndNoCreditGivesNoReward() {
      // The referral flag is set, but firstSession is false, so loading the menu must record
      // neither the referral nor its bonus.
      Environment.SetEnvironmentVariable("BRANCH_REFERRED", "1");
      Branch.firstSession = false;
      SceneManager.LoadScene("MainMenu");
      Assert.False(Game.GetBoolPrefValue("ReferredUser") || Game.GetBoolPrefValue("Ref Bonus"));
      Assert.False(GPlayManager.addRewards);
      Assert.False(Social.localUser.authenticated);
    }

    [Fact]
    public void ASoundWithNoClipPlaysNothing() {
      // This works because Output records played sounds as text containing "sound", as in "sound
      // bonusmsg" below.
      SoundController.Instance.playSound("whistle");
      Assert.DoesNotContain("sound", Output);
    }

    [Fact]
    public void TheLeaderboardPromptNeverShowsWhenSignedInOrAfterDontUse() {
      Social.localUser.authenticated = true;
      UI.Play();
      Assert.Empty(Alerts);
      Social.localUser.authenticated = false;
      UI.Back();
      UI.Play();
      // Once "Don't Use" is pressed, the later Play calls must show no prompt and must not sign
      // in.
      Press("Don't Use");
      Assert.Empty(Alerts);
      Assert.False(Social.localUser.authenticated || Game.GetBoolPrefValue("GoogleSignin"));
      UI.Back();
      UI.Play();
      Assert.Empty(Alerts);
    }

    [Fact]
    public void StoredTrophiesShowWhileLockedAndTwoUnlockAtTheStart() {
      // The bonus counts are stored before any scene loads, because the loads read them.
      Game.SetPrefBonusScore("Offspin Bonus", 1);
      Game.SetPrefBonusScore("Legspin Bonus", 2);
      SceneManager.LoadScene("OffSpin");
      Assert.True(UI.bonusPanel.activeSelf);
      Assert.Equal("X  1", UI.bonusScoreText.text);
      SceneManager.LoadScene("LegSpin");
      Assert.True(UI.unlockMsgPanel.activeSelf);
      Assert.False(UI.bonusPanel.activeSelf);
      // Loading LegSpin unlocks Spintwin and clears Legspin Bonus to 0.
      Assert.True(Game.GetBoolPrefValue("Spintwin"));
      Assert.Equal(0, Game.GetPrefBonusScore("Legspin Bonus"));
      Game.SetBoolPrefValue("Legspin", true);
      SceneManager.LoadScene("OffSpin");
      Assert.False(UI.bonusPanel.activeSelf);
    }

    [Fact]
    public void ATrophyComesAtExactlyTenAndOnlyWhileLocked() {
      Play("Rookie");
      Score(9);
      Assert.False(UI.bonusMsgPanel.activeSelf);
      // Nine points alone show no message; the further SetScore call shows it and plays its sound.
      UI.SetScore();
      Assert.True(UI.bonusMsgPanel.activeSelf);
      Assert.Contains("sound bonusmsg", Output);
      Score(10);
      Assert.Equal(1, Game.GetPrefBonusScore("Rookie Bonus"));
      // With Offspin unlocked, reaching ten again gives no trophy and the count stays at 1.
      Game.SetBoolPrefValue("Offspin", true);
      Game.SetPrefScore(0);
      UI.Restart();
      Score(10);
      Assert.False(UI.bonusMsgPanel.activeSelf);
      Assert.Equal(1, Game.GetPrefBonusScore("Rookie Bonus"));
    }

    [Fact]
    public void TheShareWindowComesOnceADayAndNeverAfterAReward() {
      Play("Rookie");
      UI.GameOver();
      Press("Later");
      UI.Restart();
      UI.GameOver();
      Assert.Empty(Alerts);
      Assert.Contains("interstitial ad shown", Output);
      // The day is cleared so that only Got Bonus can hold back the window.
      Game.SetPrefDay("");
      Game.SetBoolPrefValue("Got Bonus", true);
      UI.Restart();
      UI.GameOver();
      Assert.Empty(Alerts);
    }

    [Fact]
    public void AWaitingReferralRewardUnlocksOnceAtGameOver() {
      // One waiting credit yields one "Congrats!!" alert, unlocks Offspin and skips the
      // interstitial.
      Branch.credits = 1;
      SceneManager.LoadScene("MainMenu");
      Play("Rookie");
      UI.GameOver();
      Assert.Equal(new[] { "Congrats!!" }, Alerts);
      Assert.True(Game.GetBoolPrefValue("Offspin"));
      Assert.False(GPlayManager.addRewards);
      Assert.DoesNotContain("interstitial", Output);
      Press("OK");
      // A second game over shows no alert and leaves Legspin locked, so the credit is spent once.
      Play("OffSpin");
      UI.GameOver();
      Assert.Empty(Alerts);
      Assert.False(Game.GetBoolPrefValue("Legspin"));
    }
}
