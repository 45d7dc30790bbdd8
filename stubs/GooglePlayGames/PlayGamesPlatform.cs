// Stand-in for the Google Play Games plugin's PlayGamesPlatform (not the real plugin, and no
// online service): a platform kept in memory, like Unity's Local, that Activate makes Social.Active.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static bool DebugLogEnabled;
		static PlayGamesPlatform _instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Instance
		{
			get { return _instance; }
		}

		public static void Activate()
		{
			Social.Active = _instance;
		}
	}
}
