/*
 * Runs the world map scene through the Game harness and checks where the reaper marker lands,
 * which labels and beaten-path sprites are enabled, how the help text fades, and which node taps
 * are accepted. Tests write the static PlayerMapMovement progress fields before advancing time, so
 * the map reads the test's values.
 */
using UnityEngine;
using Xunit;

/// <summary>The world map: the marker, labels, paths, help text and the nodes.</summary>
public class MapTests
{
	/// <summary>
	/// GameObject.Find returns null for a missing name, so a misspelt name throws here instead of
	/// returning a position.
	/// </summary>
	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	[Fact]
	public void Map_places_the_marker_shows_beaten_paths_pulses_labels_and_fades_the_help_once()
	{
		Game.Start("TitleScreen", signedIn: true);
		// With cameFromLevel 2 and levelsBeaten 2, the marker sits on Level2Target, only the
		// Level2 label shows, the Level2 beaten path shows but not Level3's, and the level 2
		// achievement is reported.
		PlayerMapMovement.cameFromLevel = 2;
		PlayerMapMovement.levelsBeaten = 2;
		Game.Run("load WorldMap", "wait 0.1");
		Assert.Equal(At("Level2Target"), At("MapReaper"));
		Assert.True(Game.Get<SpriteRenderer>("Level2Label").enabled);
		Assert.False(Game.Get<SpriteRenderer>("Level1Label").enabled);
		Assert.True(Game.Get<SpriteRenderer>("Level2Beaten").enabled);
		Assert.False(Game.Get<SpriteRenderer>("Level3Beaten").enabled);
		Assert.Contains("Social: achievement ACHIEVEMENT_ID_LEVEL_2 = 100%", Game.Printed);

		Color before = Game.Get<SpriteRenderer>("Level2Label").color;
		GUIText help = Game.Get<GUIText>("MapHelpText");
		Assert.Equal("^ Tap on the level the Reaper is on", help.text);
		Game.Run("wait 1");
		// A changed colour one second in is how the label pulse is detected.
		Assert.NotEqual(before, Game.Get<SpriteRenderer>("Level2Label").color);
		Game.Run("wait 3.5");
		Assert.Equal(0f, help.color.a);

		// Reloading in the same session leaves the help empty, so the hint is shown only once.
		Game.Run("load WorldMap", "wait 0.1");
		Assert.Equal("", Game.Get<GUIText>("MapHelpText").text);
	}

	[Fact]
	public void A_tap_walks_to_an_unlocked_node_and_a_tap_on_the_node_loads_its_level()
	{
		Game.Start("WorldMap");
		PlayerMapMovement.levelsBeaten = 1;
		// The tap on Level1Target comes while the walk is under way, and the marker still ends on
		// Level2Target.
		Game.Run("wait 0.1", "click Level2Target", "wait 0.5", "click Level1Target");
		Assert.True(Game.Get<PlayerMapMovement>("MasterScript").playerIsMoving);
		Game.Run("wait 2");
		Assert.Equal(At("Level2Target"), At("MapReaper"));
		Assert.Equal("WorldMap", Game.Scene);
		// The first tap only walked there; a tap on the node the marker stands on loads its level.
		Game.Run("click Level2Target");
		Assert.Equal("Level2", Game.Scene);
	}

	[Fact]
	public void Locked_nodes_ignore_taps_until_enough_levels_are_beaten()
	{
		Game.Start("WorldMap");
		Game.Run("wait 0.1", "click Level2Target", "click Level3Target", "click EndTarget", "wait 1");
		Assert.Equal(At("Level1Target"), At("MapReaper"));

		// Two beaten levels unlock Level3Target but not EndTarget.
		PlayerMapMovement.levelsBeaten = 2;
		Game.Run("click EndTarget", "wait 1");
		Assert.Equal(At("Level1Target"), At("MapReaper"));
		Game.Run("click Level3Target", "wait 0.5");
		Assert.NotEqual(At("Level1Target"), At("MapReaper"));

		// A fresh start puts the marker back on Level1Target, so one tap there loads Level1
		// directly.
		Game.Start("WorldMap");
		Game.Run("wait 0.1", "click Level1Target");
		Assert.Equal("Level1", Game.Scene);
	}
}
