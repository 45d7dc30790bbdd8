// Stand-in for Unity's Social API (not the real engine, and no online service): Social forwards to
// Social.Active, which is Local, a platform kept in memory, until another is activated.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	/// <summary>
	/// Kept in memory: its user signs in at once; a report from a user not signed in fails; a
	/// leaderboard keeps the last score, an achievement the highest progress; each change is printed.
	/// </summary>
	public class Local : ISocialPlatform, ILocalUser
	{
		bool _authenticated;
		readonly Dictionary<string, long> _scores = new Dictionary<string, long>();
		readonly Dictionary<string, double> _achievements = new Dictionary<string, double>();

		public ILocalUser localUser
		{
			get { return this; }
		}

		public bool authenticated
		{
			get { return _authenticated; }
		}

		public void Authenticate(Action<bool> callback)
		{
			_authenticated = true;
			Console.WriteLine("Social: signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (_authenticated && (!_scores.TryGetValue(board, out long kept) || kept != score))
			{
				_scores[board] = score;
				Console.WriteLine("Social: leaderboard " + board + " = " + score);
			}
			callback(_authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (_authenticated && (!_achievements.TryGetValue(achievementID, out double kept) || kept < progress))
			{
				_achievements[achievementID] = progress;
				Console.WriteLine("Social: achievement " + achievementID + " = " + progress + "%");
			}
			callback(_authenticated);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("Social: achievements: " + Show(_achievements.Select(a => a.Key + " " + a.Value + "%")));
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Social: leaderboards: " + Show(_scores.Select(s => s.Key + " " + s.Value)));
		}

		static string Show(IEnumerable<string> kept)
		{
			return kept.Any() ? string.Join(", ", kept) : "none";
		}
	}
}
