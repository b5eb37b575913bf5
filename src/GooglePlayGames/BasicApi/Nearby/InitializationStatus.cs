namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Initialization status.  This is returned by the IDiscoveryListener and IMessageListener createors.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// If the operation was successful, you will see Success.
        /// </summary>
        Success = 0,

        /// <summary>
        /// If this client version of the library needs to be updated in
        /// order to communicate with the Play Games servers, this code will
        /// be returned.
        /// </summary>
        VersionUpdateRequired = 1,

        /// <summary>
        /// Some sort of internal error has occurred.
        /// </summary>
        InternalError = 2
    }
}
