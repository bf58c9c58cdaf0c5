/*
 * Plays the level-select menu and the timed levels through the host's commands and checks scene
 * indexes, labels, panel alphas, time scale, unlocks and printed ad lines. LevelN is build index N
 * + 2, so "load 3" is Level1, with a 60 s limit, and "load 4" is Level2, with 120 s. PlayerPrefs
 * and LoadingScript.leveltoload are static and last for the whole process, so a test that needs a
 * level locked sets it itself.
 */
using UnityEngine;
using Xunit;

public class GeneralTests : Play
{
	[Fact]
	public void LevelSelectOpensLevel1AndOnlyUnlockedLevels ()
	{
		// SelectLevel1 works with nothing unlocked. SelectLevel30 targets index 32 and leaves the
		// menu, index 1, loaded until Level30 is set to 1.
		Do ("load 1", "press General.SelectLevel1");
		Assert.Equal (3, Application.loadedLevel);
		Do ("load 1", "press General.SelectLevel30");
		Assert.Equal (1, Application.loadedLevel);
		PlayerPrefs.SetInt ("Level30", 1);
		Do ("press General.SelectLevel30");
		Assert.Equal (32, Application.loadedLevel);
	}

	[Fact]
	public void TimedLevelShowsItsTargetForFiveSecondsAndCountsDown ()
	{
		// After 1 s the 120 s timer is expected to read 119. The starter label and sprite are
		// expected to stay shown at 4.9 s and be hidden at 5.1 s.
		Do ("load 4", "run 1");
		Assert.Equal ("Score 100 Points to complete the level...", Label ("StarterLabel"));
		Assert.Equal (("119", "0"), (Label ("TimerLabel"), Label ("ScoreLabel")));
		Do ("run 3.9");
		Assert.True (Get<UILabel> ("StarterLabel").enabled && Get<UISprite> ("StarterSprite").enabled);
		Do ("run 0.2");
		Assert.False (Get<UILabel> ("StarterLabel").enabled || Get<UISprite> ("StarterSprite").enabled);
		Assert.Equal ("115", Label ("TimerLabel"));
	}

	[Fact]
	public void GameOverFreezesTwoSecondsAfterTimeRunsOutWithOneAd ()
	{
		// This key is reset because another test may have unlocked Level2 earlier in the same
		// process.
		PlayerPrefs.SetInt ("Level2", 0);
		Do ("load 3", "run 29.5");
		// The last attack scores the target at 61.7 s, within the grace delay after the timeout.
		for (int i = 0; i < 8; i++)
			Do ("press GorillaControl.FierceMode", i < 7 ? "run 4.4" : "run 1.4");
		Assert.True (Get<General> ("General").gameover);
		// Right after the game over the time scale is still 1; the freeze is expected after the
		// two-second delay.
		Assert.Equal ((1f, "56"), (Time.timeScale, Label ("ScoreLabel")));
		Do ("run 5");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1, Count ("ad: Heyzap interstitial show") + Count ("ad: StartApp show"));
		// Panels still reach their alphas while the time scale is 0, because TweenAlpha steps on
		// unscaled time over 0.5 s.
		Assert.Equal ((0f, 1f, 0f), (Alpha ("MainPanel"), Alpha ("GameOverPanel"), Alpha ("LevelCompletePanel")));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level2"));
	}

	[Fact]
	public void GameOversTakeTurnsBetweenHeyzapAndStartApp ()
	{
		// Each 63 s run passes the 60 s limit plus the two-second delay. The two game overs are
		// expected to show one ad from each network.
		Do ("load 3", "run 63", "press General.RestartButton", "run 63");
		Assert.Equal ((1, 1), (Count ("ad: Heyzap interstitial show"), Count ("ad: StartApp show")));
	}

	[Fact]
	public void ReachingTheTargetUnlocksTheNextLevelAndShowsOneAd ()
	{
		// The target is scored under 2 s before the time limit, so time runs out in the grace delay.
		Do ("load 3", "run 26.5");
		// The last attack is pressed at 26.5 + 7 × 4.4 = 57.3 s, before the limit; in the
		// game-over test it is pressed at 60.3 s.
		for (int i = 0; i < 8; i++)
			Do ("press GorillaControl.FierceMode", "run 4.4");
		Assert.Equal ("56", Label ("ScoreLabel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level2"));
		Do ("run 5");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1, Count ("ad: Unity Ads show"));
		Assert.Equal ((0f, 1f, 0f), (Alpha ("MainPanel"), Alpha ("LevelCompletePanel"), Alpha ("GameOverPanel")));
	}

	[Fact]
	public void FreeModeHasNoCountdownAndNeverEnds ()
	{
		// After 70 s in FreeMode, index 2, the game is expected to still be running, with no game
		// over or level completion.
		Do ("load 2", "run 70");
		Assert.Equal ("∞", Label ("TimerLabel"));
		Assert.False (Get<General> ("General").gameover || Get<General> ("General").levelcompleted);
		Assert.Equal ((1f, 1f), (Time.timeScale, Alpha ("MainPanel")));
	}

	[Fact]
	public void PauseStopsTheLevelTimerWithAnAdEachTime ()
	{
		// A 10 s pause leaves the timer at 59, because the time scale is 0. Each pause is expected
		// to show one Unity Ads line, so there are two in total.
		Do ("load 3", "run 1", "press General.PauseGameButton", "run 10");
		Assert.Equal ((0f, "59"), (Time.timeScale, Label ("TimerLabel")));
		Assert.Equal ((1f, 0f), (Alpha ("PausePanel"), Alpha ("MainPanel")));
		Do ("press General.ResumeGameButton", "press General.PauseGameButton", "press General.ResumeGameButton", "run 1");
		Assert.Equal ((1f, "58"), (Time.timeScale, Label ("TimerLabel")));
		Assert.Equal ((0f, 1f), (Alpha ("PausePanel"), Alpha ("MainPanel")));
		Assert.Equal (2, Count ("ad: Unity Ads show"));
	}

	[Fact]
	public void EscapeAsksWhetherToQuit ()
	{
		// The Escape key is only seen during the following run, because keys go down on the next
		// frame.
		Do ("load 3", "run 1", "key Escape", "run 1");
		Assert.Equal ((0f, 1f), (Time.timeScale, Alpha ("QuitPanel")));
		Do ("press General.QuitGameNoButton", "run 1");
		Assert.Equal ((1f, 0f), (Time.timeScale, Alpha ("QuitPanel")));
		// Answering no to the quit question while paused keeps the pause panel up and the time
		// scale at 0.
		Do ("press General.PauseGameButton", "key Escape", "run 1", "press General.QuitGameNoButton", "run 1");
		Assert.Equal ((0f, 0f, 1f), (Time.timeScale, Alpha ("QuitPanel"), Alpha ("PausePanel")));
		Do ("press General.QuitGameYesButton");
		Assert.True (Engine.quit);
		Assert.Equal (1, Count ("quit"));
	}

	[Fact]
	public void RestartBeginsAfreshAndMainMenuGoesThroughLoading ()
	{
		Do ("load 3", "press GorillaControl.FierceMode", "run 10", "press General.PauseGameButton", "press General.RestartButton", "run 0.1");
		Assert.Equal ((3, 1f), (Application.loadedLevel, Time.timeScale));
		Assert.Equal (("0", "60"), (Label ("ScoreLabel"), Label ("TimerLabel")));
		// The test sets the target to 5 but expects to land in scene 1 after about four seconds in
		// Loading.
		LoadingScript.leveltoload = 5;
		Do ("press General.MainMenuButton");
		Assert.Equal (0, Application.loadedLevel);
		Do ("run 4.1");
		Assert.Equal (1, Application.loadedLevel);
	}
}
