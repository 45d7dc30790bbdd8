/*
 * Plays the level scenes by commands through Game and checks the Reaper's position, velocity,
 * score, health, abilities, HUD animators and which scene ends up loaded. A test may call
 * Game.Start more than once; each call resets the game's statics, so scores, levelsBeaten and
 * permanentFly do not carry from one case to the next. Game time in the stubs runs 0.02 s a frame,
 * so a wait of 0.1 covers five frames of movement and contacts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The levels: running, jumping, pickups, fighting, death, pits, platforms, the boss and achievements.</summary>
public class LevelTests
{
	/// <summary>
	/// Find's result is used unchecked, so a missing or destroyed object fails the test with an
	/// exception here.
	/// </summary>
	static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	[Fact]
	public void The_pointer_moves_and_turns_the_Reaper_and_Jump_jumps_from_the_ground()
	{
		Game.Start("Level1");
		// On the 1280 × 720 screen the middle is x 640, so the pointer at 1000 lies right of the
		// Reaper and 200 lies left of it.
		Game.Run("mouse 0 1000 360 1");
		Assert.True(Position("Reaper").x > 0.9f);
		Game.Run("mouse 0 200 360 0.5");
		Assert.True(Position("Reaper").x < 0.6f);
		// A negative x scale is how the test sees the Reaper facing left after following the
		// pointer.
		Assert.True(GameObject.Find("Reaper").transform.localScale.x < 0f);
		Game.Run("press Space", "wait 0.2");
		Assert.True(Position("Reaper").y > 1.5f);

		// On a touch screen the camera's x must equal the Reaper's exactly, not just come near it.
		Game.Start("Level1", mobile: true);
		Game.Run("touch 0 1000 360 0.5");
		Assert.True(Position("Reaper").x > 4f);
		Assert.Equal(Position("Reaper").x, Position("Main Camera").x);
	}

	[Fact]
	public void Jump_in_the_air_needs_the_second_finger_or_right_button_for_a_double_jump()
	{
		Game.Start("Level1");
		Rigidbody2D body = GameObject.Find("Reaper").rigidbody2D;
		Game.Run("press Space", "wait 0.3");
		float rising = body.velocity.y;
		// No second jump has been enabled, so this press must not lift: one frame of gravity takes
		// 9.81 × 0.02 ≈ 0.2 off the upward speed, and the speed has to drop.
		Game.Run("press Space", "wait 0.02");
		Assert.True(body.velocity.y < rising);

		Game.Start("Level1");
		body = GameObject.Find("Reaper").rigidbody2D;
		// Mouse button 1 held for a single 0.02 s frame before the jump is enough to allow the
		// extra jump, which must add more than 5 to the upward speed.
		Game.Run("mouse 1 640 360 0.02", "press Space", "wait 0.3");
		rising = body.velocity.y;
		Game.Run("press Space", "wait 0.02");
		Assert.True(body.velocity.y > rising + 5f);

		Game.Start("Level1", mobile: true);
		body = GameObject.Find("Reaper").rigidbody2D;
		// The mobile case uses a second finger, touch 1, held for two frames.
		Game.Run("touch 1 640 360 0.04", "press Space", "wait 0.3");
		rising = body.velocity.y;
		Game.Run("press Space", "wait 0.02");
		Assert.True(body.velocity.y > rising + 5f);
	}

	[Fact]
	public void A_coin_gives_double_jump_and_a_point_shown_on_the_HUD_until_it_flashes_and_goes()
	{
		Game.Start("Level1");
		GameObject icon = GameObject.Find("JumpPowerUp");
		Game.Place("Reaper", 2f, 0.5f);
		Game.Run("wait 0.1");
		Assert.True(icon.activeSelf);
		Assert.Equal(1, ReaperController.PlayerScore);
		// The HUD digit named 0x shows the score through its CurrentNumber parameter.
		Assert.Equal(1, Game.Get<Animator>("0x").GetInteger("CurrentNumber"));
		Game.Run("wait 8.5");
		Assert.True(icon.GetComponent<FlashingGameObject>().enabled);
		var alphas = new System.Collections.Generic.HashSet<float>();
		// Ten frames of flashing must show only alphas 0 and 1, with no values in between.
		for (int frame = 0; frame < 10; frame++)
		{
			Game.Run("wait 0.02");
			alphas.Add(icon.GetComponent<SpriteRenderer>().color.a);
		}
		Assert.Equal(new[] { 0f, 1f }, alphas.OrderBy(a => a));
		// About 10.1 s after the pickup the icon and the double jump are gone; at 8.6 s the icon
		// was only flashing.
		Game.Run("wait 1.3");
		Assert.False(icon.activeSelf);
		Assert.False(Game.Reaper.allowDoubleJump);
	}

	[Fact]
	public void Wings_give_five_points_and_flight_for_5_seconds_and_secret_wings_for_good()
	{
		Game.Start("Level1");
		GameObject icon = GameObject.Find("ReaperWings");
		Game.Place("Reaper", 4f, 0.5f);
		Game.Run("wait 0.1");
		Assert.True(Game.Reaper.canFly);
		Assert.True(icon.activeSelf);
		Assert.Equal(5, ReaperController.PlayerScore);
		// Holding UpArrow for 1 s while wings are on must lift the Reaper above 1.5.
		Game.Run("hold UpArrow 1");
		Assert.True(Position("Reaper").y > 1.5f);
		// Some 5.1 s after the pickup, the five-second flight has run out.
		Game.Run("wait 4");
		Assert.False(Game.Reaper.canFly);
		Assert.False(icon.activeSelf);

		// The secret wings at (4, 5) must still be in effect 6 s later, past where the plain wings
		// stopped.
		Game.Place("Reaper", 4f, 5f);
		Game.Run("wait 6");
		Assert.True(ReaperController.permanentFly);
		Assert.True(Game.Reaper.canFly);
		Assert.True(icon.activeSelf);
	}

	[Fact]
	public void An_ability_lasts_its_base_time_times_the_number_collected()
	{
		Game.Start("Level1");
		// A second coin is built at run time from only a name and a trigger box (1 × 1 by default)
		// at x −2, so placing the Reaper there touches it.
		GameObject coin = new GameObject("CoinOfTheDead");
		coin.transform.position = new Vector3(-2f, 0.5f, 0f);
		coin.AddComponent<BoxCollider2D>().isTrigger = true;
		Game.Place("Reaper", 2f, 0.5f);
		Game.Run("wait 5");
		Game.Place("Reaper", -2f, 0.5f);
		// The double jump is still on 19.5 s after the second coin and off 0.6 s later, so two
		// coins keep it about twice as long as the one coin of the test above.
		Game.Run("wait 19.5");
		Assert.True(Game.Reaper.allowDoubleJump);
		Game.Run("wait 0.6");
		Assert.False(Game.Reaper.allowDoubleJump);
	}

	[Fact]
	public void Pickups_and_ghosts_score_only_on_levels_not_yet_beaten()
	{
		Game.Start("Level1");
		// Level1 counts as beaten here, so the coin and the ghost below add nothing, though the
		// ghost is still destroyed.
		PlayerMapMovement.levelsBeaten = 1;
		Game.Place("Reaper", 2f, 0.5f);
		Game.Run("wait 0.1");
		Game.Place("Reaper", 5f, 0.5f);
		Game.Run("press LeftShift", "wait 0.1");
		Assert.Null(GameObject.Find("SadGhost"));
		Assert.Equal(0, ReaperController.PlayerScore);

		Game.Run("load Level2");
		Game.Place("Reaper", 2f, 0.5f);
		Game.Run("wait 0.1");
		Game.Place("Reaper", 5f, 0.5f);
		Game.Run("press LeftShift", "wait 0.1");
		// Level2 is not beaten, so the coin and the ghost give 1 + 10 = 11.
		Assert.Equal(11, ReaperController.PlayerScore);
	}

	[Fact]
	public void The_attack_destroys_a_ghost_for_ten_points_and_takes_health_off_the_boss()
	{
		Game.Start("Level1");
		Game.Place("Reaper", 5f, 0.5f);
		Game.Run("press LeftShift", "wait 0.1");
		Assert.Null(GameObject.Find("SadGhost"));
		Assert.Equal(10, ReaperController.PlayerScore);

		GhostBOSS boss = Game.Get<GhostBOSS>("BOSS:SadGhost");
		Game.Place("Reaper", 14f, 0.5f);
		// Two presses back to back take one point of health off the boss, and only after a 0.6 s
		// wait does the next press take another.
		Game.Run("press LeftShift", "press LeftShift");
		Assert.Equal(2, boss.bossHealth);
		Game.Run("wait 0.6", "press LeftShift");
		Assert.Equal(1, boss.bossHealth);

		Game.Run("wait 0.5");
		Game.Place("Reaper", 18f, 0.5f);
		// At x 18 the Reaper is past the boss, so the pointer at x 200 turns it left before the
		// last hit.
		Game.Run("mouse 0 200 360 0.1", "press LeftShift");
		Assert.Equal(0, boss.bossHealth);
	}

	[Fact]
	public void Ghosts_the_boss_and_lightning_take_health_shown_on_the_HUD_and_lightning_ends_permanent_flight()
	{
		Game.Start("Level1");
		Animator hud = Game.Get<Animator>("HealthSprite");
		Game.Place("Reaper", 7f, 0.5f);
		Game.Run("wait 0.6");
		Assert.Equal(9, Game.Reaper.HealthValue);
		Assert.Equal(9, hud.GetInteger("Health"));

		// A ghost flagged as dying must not hurt the Reaper when touched.
		Game.Get<Ghost>("SadGhost").GhostIsDying = true;
		Game.Place("Reaper", 5f, 0.5f);
		Game.Run("wait 0.1");
		Game.Place("Reaper", 7f, 0.5f);
		Game.Run("wait 0.6");
		Assert.Equal(9, Game.Reaper.HealthValue);

		Game.Place("Reaper", 16f, 0.5f);
		Game.Run("wait 0.6");
		// The boss takes 3 health, 9 down to 6, and the HUD's Health parameter follows.
		Assert.Equal(6, Game.Reaper.HealthValue);
		Assert.Equal(6, hud.GetInteger("Health"));

		ReaperController.permanentFly = true;
		Game.Place("Reaper", 4f, 7.5f);
		Game.Run("wait 0.1");
		// The lightning at (4, 7.5) takes 2 health, 6 down to 4, and ends permanent flight.
		Assert.Equal(4, Game.Reaper.HealthValue);
		Assert.False(ReaperController.permanentFly);
	}

	[Fact]
	public void At_no_health_the_death_plays_then_GameOver_loads_on_a_level_not_yet_beaten()
	{
		Game.Start("Level1");
		// The wings are collected first, so the wings' animator also learns that the Reaper died
		// in flight.
		Game.Place("Reaper", 4f, 0.5f);
		Game.Run("wait 0.1");
		Game.Reaper.HealthValue = 0;
		Game.Run("wait 0.1");
		Animator reaper = Game.Get<Animator>("Reaper");
		Assert.Equal(true, reaper.parameters["DeathDiedAnim"]);
		Assert.Equal(true, Game.Get<Animator>("ReaperWings").parameters["PlayerDiedWhileFlying"]);
		// The scene is still Level1 1.9 s after health reaches zero and GameOver by 2.1 s.
		Game.Run("wait 1.8");
		Assert.Equal("Level1", Game.Scene);
		Game.Run("wait 0.2");
		Assert.Equal("GameOver", Game.Scene);

		Game.Start("Level1");
		PlayerMapMovement.levelsBeaten = 1;
		// Level1 is reloaded after levelsBeaten is set, and the death then leads to WorldMap
		// instead of GameOver.
		Game.Run("load Level1", "wait 0.1");
		Game.Reaper.HealthValue = 0;
		Game.Run("wait 2.2");
		Assert.Equal("WorldMap", Game.Scene);
	}

	[Fact]
	public void A_fall_into_the_pit_leads_to_GameOver_or_the_map_on_a_beaten_level()
	{
		Game.Start("Level1");
		// (10, −1.2) lies in Level1's pit; the scene is still Level1 after 1 s and GameOver by 1.1
		// s.
		Game.Place("Reaper", 10f, -1.2f);
		Game.Run("wait 1");
		Assert.Equal("Level1", Game.Scene);
		Game.Run("wait 0.1");
		Assert.Equal("GameOver", Game.Scene);

		Game.Start("Level1");
		PlayerMapMovement.levelsBeaten = 1;
		Game.Run("load Level1");
		Game.Place("Reaper", 10f, -1.2f);
		Game.Run("wait 1.1");
		Assert.Equal("WorldMap", Game.Scene);
	}

	[Fact]
	public void A_flying_Reaper_is_pushed_up_from_the_pit_and_lava_kills()
	{
		Game.Start("Level1", mobile: true);
		Game.Run("wait 0.1");
		// Flight is turned on directly, without a pickup; in the pit the Reaper must rise, keep
		// its full 10 health and stay in Level1.
		Game.Reaper.canFly = true;
		Game.Place("Reaper", 10f, -1.2f);
		Game.Run("wait 0.3");
		Assert.True(Position("Reaper").y > -1.2f);
		Game.Run("wait 1");
		Assert.Equal("Level1", Game.Scene);
		Assert.Equal(10, Game.Reaper.HealthValue);

		Game.Start("Level2", mobile: true);
		Game.Run("wait 0.1");
		// The same spot in Level2 takes all health within 0.1 s.
		Game.Place("Reaper", 10f, -1.2f);
		Game.Run("wait 0.1");
		Assert.Equal(0, Game.Reaper.HealthValue);
		Game.Run("wait 2");
		Assert.Equal("GameOver", Game.Scene);
	}

	[Fact]
	public void The_Reaper_rides_platforms_starts_an_inactive_one_and_rocks_hold_it_with_more_gravity()
	{
		Game.Start("Level1");
		GameObject reaper = GameObject.Find("Reaper");
		GameObject platform = GameObject.Find("MovingPlatformNeedsActivated");
		Game.Run("wait 1");
		// The platform that needs starting stays at x 2.5 until the Reaper stands on it.
		Assert.Equal(2.5f, platform.transform.position.x);
		Game.Place("Reaper", 2.5f, 4.1f);
		Game.Run("wait 1");
		Assert.True(platform.GetComponent<FollowPath>().enabled);
		Assert.Same(platform.transform, reaper.transform.parent);
		Assert.True(platform.transform.position.x < 1.6f);
		// The Reaper is parented to the platform and moves with it; xUnit compares the two x
		// values rounded to 3 decimals.
		Assert.Equal(platform.transform.position.x, reaper.transform.position.x, 3);

		GameObject moving = GameObject.Find("MovingPlatform");
		Game.Place("Reaper", moving.transform.position.x, 4.1f);
		Game.Run("wait 0.5");
		Assert.Same(moving.transform, reaper.transform.parent);
		Assert.Equal(moving.transform.position.x, reaper.transform.position.x, 3);

		Game.Place("Reaper", -2f, 0.6f);
		Game.Run("wait 0.2");
		// On the glowing rocks the Reaper's gravityScale is 3.5 instead of the default 1.
		Assert.Equal(3.5f, reaper.rigidbody2D.gravityScale);
		Assert.Equal("GlowingRocks", reaper.transform.parent.name);
		// Moving right for 1.5 s takes the Reaper off the rocks, restoring gravity 1 and clearing
		// its parent.
		Game.Run("mouse 0 1000 360 1.5");
		Assert.Equal(1f, reaper.rigidbody2D.gravityScale);
		Assert.Null(reaper.transform.parent);
	}

	[Fact]
	public void Beating_the_boss_stops_the_Reaper_plays_the_victory_and_counts_the_level_on_the_map()
	{
		Game.Start("Level1", signedIn: true);
		Game.Get<GhostBOSS>("BOSS:SadGhost").bossHealth = 1;
		Game.Place("Reaper", 14f, 0.5f);
		Game.Run("press LeftShift", "wait 1");
		// After the boss falls the Reaper no longer has a ReaperController, so Get gives null.
		Assert.Null(Game.Get<ReaperController>("Reaper"));
		Assert.Equal(true, Game.Get<Animator>("Reaper").parameters["BossBeaten"]);
		Assert.True(Game.Get<SpriteRenderer>("BlackScreen").color.a > 0f);
		// Game.Printed holds only output written after Start, so the sign-in lines are not in it,
		// but this achievement report is.
		Assert.Contains("Social: achievement ACHIEVEMENT_END_OF_GAME_ID = 100%", Game.Printed);
		Assert.Equal("ParallaxOverEverything", Game.Get<Renderer>("Particles").sortingLayerName);
		Assert.Equal(2, Game.Get<Renderer>("Particles").sortingOrder);
		Game.Run("wait 4");
		Assert.Equal("WorldMap", Game.Scene);
		Assert.Equal(1, PlayerMapMovement.levelsBeaten);

		Game.Start("Level3");
		Game.Place("Reaper", 21f, 0.5f);
		Game.Run("wait 0.1");
		// Reaching x 21 in Level3 loads EndOfGame within five frames.
		Assert.Equal("EndOfGame", Game.Scene);
	}

	[Fact]
	public void Play_achievements_are_reported_only_while_signed_in()
	{
		Game.Start("Level1");
		Game.Place("Reaper", 2f, 0.5f);
		Game.Run("wait 0.1");
		// The in-memory platform prints a report only for a signed-in user, so without sign-in
		// nothing is printed.
		Assert.DoesNotContain("Social: achievement", Game.Printed);

		Game.Start("Level1", signedIn: true);
		// The kill, coin and power-up counters start at 9, 24 and 44 instead of zero, and the
		// pickups and the kill below add to them.
		ReaperController.NumberOfGhostsKilled = 9;
		ReaperController.NumberOfCoinsCollected = 24;
		ReaperController.NumberOfPowerUpsCollected = 44;
		// Coin, wings, secret wings and the platform, each given ten frames.
		foreach (var spot in new[] { (2f, 0.5f), (4f, 0.5f), (4f, 5f), (2.5f, 4.1f) })
		{
			Game.Place("Reaper", spot.Item1, spot.Item2);
			Game.Run("wait 0.2");
		}
		Game.Place("Reaper", 5f, 0.5f);
		Game.Run("press LeftShift", "wait 0.1");
		for (int id = 1; id <= 8; id++)
		{
			// Each of the eight achievement IDs must be printed at 100%.
			Assert.Contains("Social: achievement YOUR_ACHIEVEMENT_ID_" + id + " = 100%", Game.Printed);
		}
	}
}
