/*
 * Callback signatures for transforming a byte buffer (the flag selects the direction), receiving
 * an invitation, and receiving a turn-based match.
 */
namespace GooglePlayGames.BasicApi
{
	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);

	public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
