using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    // Invitation callback
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
