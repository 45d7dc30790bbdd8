// Stand-in for the Google Play Games plugin's multiplayer types (not the real plugin): empty, as
// only the delegates in src/GooglePlayGames/BasicApi name them.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
