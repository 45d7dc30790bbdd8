/*
 * Checks the screens outside the levels by driving scenes with Game.Run and reading Game.Scene,
 * Game.Printed, sprites, GUIText and static fields. Sign-in state comes from Game.Start's signedIn
 * flag, and score reports appear as "Social:" lines in Game.Printed. ReportsLater replaces
 * Social.Active to show that quitting waits for a score report's callback.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>The screens around the levels: splash, sign-in, title, Google Play, ads, game over, end of game, instructions.</summary>
public class MenuTests
{
	[Fact]
	public void Splash_loads_the_sign_in_after_4_seconds_or_at_a_tap()
	{
		Game.Start("Splash");
		// At 3.9 seconds the splash is still up, and 0.2 seconds later it has loaded the sign-in
		// scene.
		Game.Run("wait 3.9");
		Assert.Equal("Splash", Game.Scene);
		Game.Run("wait 0.2");
		Assert.Contains("Loaded scene GooglePlaySignIn", Game.Printed);

		Game.Start("Splash");
		// A tap loads the sign-in scene without waiting for the timer.
		Game.Run("mouse 0 640 360 0.02");
		Assert.Contains("Loaded scene GooglePlaySignIn", Game.Printed);
	}

	[Fact]
	public void Sign_in_activates_Play_Games_signs_in_and_loads_the_title()
	{
		Game.Start("GooglePlaySignIn");
		Game.Run("wait 0.02");
		Assert.Equal("TitleScreen", Game.Scene);
		Assert.True(HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames);
		// Signing in installs the Play Games platform as Social.Active.
		Assert.Same(PlayGamesPlatform.Instance, Social.Active);
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void A_device_without_Play_Games_loads_the_title_not_signed_in()
	{
		// The title still loads on a device without Play Games, but no sign-in is logged.
		Game.Start("GooglePlaySignIn", deviceCannotUseGooglePlay: true);
		Game.Run("wait 0.02");
		Assert.Equal("TitleScreen", Game.Scene);
		Assert.False(HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames);
		Assert.DoesNotContain("Social: signed in", Game.Printed);
	}

	[Fact]
	public void Menu_buttons_show_pressed_while_pointed_and_load_their_scene_on_release()
	{
		Game.Start("TitleScreen");
		Game.Run("point StartGame");
		Assert.Equal("StartGamePressed", Game.Get<SpriteRenderer>("StartGame").sprite.name);
		// A bare "point" moves the pointer off the button, so its normal sprite returns.
		Game.Run("point");
		Assert.Equal("StartGame", Game.Get<SpriteRenderer>("StartGame").sprite.name);

		Game.Run("click Help");
		Assert.Equal("Instructions", Game.Scene);
		Game.Run("click ToTitleScreen");
		Assert.Equal("TitleScreen", Game.Scene);
		Game.Run("click StartGame");
		Assert.Equal("WorldMap", Game.Scene);

		Game.Start("TitleScreen");
		Game.Run("click QuitGameButton");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void Google_Play_button_opens_its_screen_only_when_signed_in()
	{
		Game.Start("TitleScreen", signedIn: true);
		Game.Run("click GooglPlayUIButton");
		Assert.Equal("GooglePlayUI", Game.Scene);

		Game.Start("TitleScreen");
		// When not signed in, the tap stays on the title and prints a notice.
		Game.Run("click GooglPlayUIButton");
		Assert.Equal("TitleScreen", Game.Scene);
		Assert.Contains("You are not signed into Google Play Games.", Game.Printed);
	}

	[Fact]
	public void Achievements_and_leaderboards_buttons_show_what_is_kept()
	{
		Game.Start("GooglePlayUI", signedIn: true);
		// Progress and a score are reported directly through Social, so the two buttons have
		// something to list.
		Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_1", 100, success => { });
		Social.ReportScore(42, "LEADERBOARD_HIGH_SCORE_ID", success => { });
		Game.Run("click GooglePlayReaperAchievements", "click GooglePlayReaperLeaderBoards");
		Assert.Contains("Social: achievements: ACHIEVEMENT_ID_LEVEL_1 100%", Game.Printed);
		Assert.Contains("Social: leaderboards: LEADERBOARD_HIGH_SCORE_ID 42", Game.Printed);
	}

	[Fact]
	public void Escape_reports_the_score_when_signed_in_then_quits_and_the_menu_key_logs_its_hint()
	{
		Game.Start("TitleScreen", signedIn: true);
		ReaperController.PlayerScore = 7;
		Game.Run("press Menu");
		Assert.Contains("Put a pause screen here.", Game.Printed);
		// Escape reports the score to the leaderboard before quitting.
		Game.Run("press Escape");
		Assert.Contains("Social: leaderboard YOUR_LEADERBOARD_ID = 7", Game.Printed);
		Assert.True(Engine.quitting);

		// When not signed in, Escape quits without reporting.
		Game.Start("GooglePlayUI");
		ReaperController.PlayerScore = 8;
		Game.Run("press Escape");
		Assert.DoesNotContain("YOUR_LEADERBOARD_ID", Game.Printed);
		Assert.True(Engine.quitting);

		// A real service reports later: both back keys wait for the report before quitting.
		foreach (string scene in new[] { "TitleScreen", "GooglePlayUI" })
		{
			Game.Start(scene, signedIn: true);
			ReportsLater platform = new ReportsLater();
			Social.Active = platform;
			Game.Run("press Escape");
			Assert.False(Engine.quitting);
			// A failed report also lets the quit go ahead.
			platform.report(false);
			Assert.True(Engine.quitting);
		}
	}

	/// <summary>A platform whose reports finish only when the test calls back.</summary>
	class ReportsLater : UnityEngine.SocialPlatforms.ISocialPlatform
	{
		/// <summary>
		/// Holds the callback from the last ReportScore. It stays null until a report is made.
		/// </summary>
		public System.Action<bool> report;

		public UnityEngine.SocialPlatforms.ILocalUser localUser
		{
			get { return null; }
		}

		public void ReportScore(long score, string board, System.Action<bool> callback)
		{
			report = callback;
		}

		/// <summary>
		/// Progress callbacks are never invoked here; only score reports are held back.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
		{
		}

		public void ShowAchievementsUI()
		{
		}

		public void ShowLeaderboardUI()
		{
		}
	}

	[Fact]
	public void Banner_shows_outside_the_levels_hides_in_them_and_the_interstitial_waits_for_the_third_death()
	{
		// The banner shows on the title and hides on Instructions. Going from a level to the map
		// does not show it, but the GameOver-then-title path does.
		Game.Start("TitleScreen");
		Game.Run("wait 0.02");
		Assert.Contains("Ad: banner shown", Game.Printed);
		Game.Start("Instructions");
		Game.Run("wait 0.02");
		Assert.Contains("Ad: banner hidden", Game.Printed);
		Assert.DoesNotContain("Ad: banner shown", Game.Printed);
		Game.Start("Level1");
		Game.Run("load WorldMap", "wait 0.02");
		Assert.DoesNotContain("Ad: banner shown", Game.Printed);
		Game.Run("load GameOver", "wait 0.02", "load TitleScreen", "wait 0.02");
		Assert.Contains("Ad: banner shown", Game.Printed);

		Game.Start("GameOver");
		// Starting on GameOver and one reload make two game overs, so there is no interstitial
		// yet. The next load is the third and shows it.
		Game.Run("wait 0.1", "load GameOver", "wait 0.1");
		Assert.DoesNotContain("Ad: interstitial shown", Game.Printed);
		Game.Run("load GameOver", "wait 0.1");
		Assert.Contains("Ad: interstitial shown", Game.Printed);
	}

	[Fact]
	public void Game_over_reports_the_score_and_after_a_release_resets_the_run()
	{
		Game.Start("TitleScreen", signedIn: true);
		ReaperController.PlayerScore = 12;
		PlayerMapMovement.levelsBeaten = 2;
		PlayerMapMovement.cameFromLevel = 3;
		ReaperController.NumberOfCoinsCollected = 4;
		Game.Run("load GameOver");
		Assert.Contains("Social: leaderboard LEADERBOARD_HIGH_SCORE_ID = 12", Game.Printed);
		// Return is ignored until a release has been seen.
		Game.Run("press Return");
		Assert.Equal("GameOver", Game.Scene);
		// After the release, Return loads the title and resets the run: levelsBeaten 0,
		// cameFromLevel 1, no coins, score 0.
		Game.Run("mouse 0 640 360 0.02", "press Return");
		Assert.Equal("TitleScreen", Game.Scene);
		Assert.Equal(0, PlayerMapMovement.levelsBeaten);
		Assert.Equal(1, PlayerMapMovement.cameFromLevel);
		Assert.Equal(0, ReaperController.NumberOfCoinsCollected);
		Assert.Equal(0, ReaperController.PlayerScore);
	}

	[Fact]
	public void End_of_game_reports_when_signed_in_and_the_post_button_shows_its_progress()
	{
		Game.Start("EndOfGame", signedIn: true);
		Assert.Contains("Social: achievement ACHIEVEMENT_POST_GAME_ID = 100%", Game.Printed);
		Assert.Contains("Social: leaderboard LEADERBOARD_HIGH_SCORE_ID = 0", Game.Printed);
		Assert.Contains("Social: leaderboard LEADERBOARD_FASTEST_TIME_ID", Game.Printed);
		GUIText posting = Game.Get<GUIText>("PostingScore");
		// Replacing the button's leaderboard ID makes its report distinguishable from the scene's
		// own start-up reports.
		Game.Get<PostScore>("PostScore").leaderboardID = "BOARD";
		Game.Run("wait 1", "click PostScore");
		Assert.Equal("Posting Score.", posting.text);
		// The playthrough time is truncated to a long before it is reported.
		Assert.Contains("Social: leaderboard BOARD = " + (long)PlayerMapMovement.totalPlaythoughTime, Game.Printed);
		Game.Run("click PostScore");
		// A second tap during the posting period is refused with a wait message.
		Assert.Equal("Please Wait to post again.", posting.text);
		Game.Run("wait 4.5");
		Assert.Equal("Score Posted.", posting.text);
		Game.Run("wait 1.5");
		// After "Score Posted." the text fades and then clears.
		Assert.True(posting.color.a < 0.9f);
		Game.Run("wait 1");
		Assert.Equal("", posting.text);
	}

	[Fact]
	public void Playthrough_time_is_reported_once_a_session()
	{
		Game.Start("EndOfGame", signedIn: true);
		// Reloading the end scene in the same session does not report the fastest time again.
		Game.Run("wait 1", "load EndOfGame", "wait 1");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Game.Printed, "LEADERBOARD_FASTEST_TIME_ID"));
	}

	[Fact]
	public void Practice_button_plays_the_attack_once_and_the_volume_slider_follows_a_drag()
	{
		Game.Start("Instructions");
		Animator attacker = Game.Get<Animator>("ReaperAttacker");
		Game.Run("click PracticeAttack");
		Assert.Equal(true, attacker.parameters["PlayerAttackAnim"]);
		Assert.NotNull(GameObject.Find("AttackGFXTarget"));
		Game.Run("wait 0.2");
		// After 0.2 seconds the attack flag is cleared, and the effect target and practice button
		// are gone, so the attack plays only once.
		Assert.Equal(false, attacker.parameters["PlayerAttackAnim"]);
		Assert.Null(GameObject.Find("AttackGFXTarget"));
		Assert.Null(GameObject.Find("PracticeAttack"));

		// The drag is checked through the GUI draw log, which shows a Volume label and a slider
		// now at 2.5.
		Game.Run("mouse 0 672 357 0.1");
		Assert.Contains(GUI.drawn, d => d.StartsWith("label \"Volume\""));
		Assert.Contains(GUI.drawn, d => d.StartsWith("slider 2.5 "));
	}
}
