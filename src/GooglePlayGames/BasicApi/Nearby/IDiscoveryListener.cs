namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Discovery listener.  Game can optionally create a discovery listener to
    /// find potential peers (endpoints) that it can talk to.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// An endpoint has been found.
        /// </summary>
        /// <param name="discoveredEndpoint">
        /// Details of the discovered endpoint.
        /// </param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// An endpoint has been lost.
        /// </summary>
        /// <param name="lostEndpointId">
        /// Lost endpoint identifier.
        /// </param>
        void OnEndpointLost(string lostEndpointId);
    }
}
