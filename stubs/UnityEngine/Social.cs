// Stand-in for the Unity engine (UnityEngine): Social with no game service signed in; every report answers false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static readonly ILocalUser user = new NoUser();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public static void ShowAchievementsUI() { }

		sealed class NoUser : ILocalUser
		{
			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				if (callback != null)
					callback(false);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
