using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    // Platform specific parts of the games client.
    internal interface IClientImpl
    {
        // Creates the platform configuration from the client configuration.
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        // Creates the client used to request tokens.
        TokenClient CreateTokenClient(bool reset);

        // Loads the statistics of the signed in player.
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
    }
}
