namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;
    using System;

    /// <summary>
    /// Progress reports for an id deliver a success flag to the callback.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        /// <summary>
        /// Creates a token client that can fetch server auth codes and other tokens for the user.
        /// </summary>
        /// <returns>The token client.</returns>
        /// <param name="reset">If set to <c>true</c> reset any state</param>
        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Takes a native API client pointer; the callback receives the status code together with
        /// the stats.
        /// </summary>
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
    }
}
