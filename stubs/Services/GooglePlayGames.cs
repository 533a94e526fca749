// Stand-in for Google Play Games (GooglePlayGames): Activate does nothing; Invitation and TurnBasedMatch are the types Delegates.cs names.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static void Activate() {
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
