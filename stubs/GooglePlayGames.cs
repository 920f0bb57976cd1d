// Stand-in for Google Play Games (a sign-in and achievements service, not rebuilt): sign-in
// succeeds and each UI prints that it opened.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static void Activate() { Social.Active = Instance; }

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("Play Games: signed in");
			callback(true);
		}

		public void ShowAchievementsUI() { Console.WriteLine("Play Games: achievements UI opened"); }
		public void ShowLeaderboardUI(string id) { Console.WriteLine("Play Games: leaderboard UI opened: " + id); }
	}
}
