namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Message listener.  This listener is created by a game application
    /// to receive messages from the peer it is connected to.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when we have received a message from the
        /// connected peer.
        /// </summary>
        /// <param name="remoteEndpointId">
        /// Remote endpoint identifier of the message sender.
        /// </param>
        /// <param name="data">
        /// Message data bytes.
        /// </param>
        /// <param name="isReliableMessage">
        /// True if the message was sent with guaranteed delivery
        /// semantics. Messages sent using guaranteed delivery are
        /// sent more slowly.
        /// </param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// This is a notification that the specified endpoint has
        /// been disconnected from us. The may have also been disconnected
        /// from Google Play Games servers, so don't assume you can still
        /// send them messages over the Google Play Games platform.
        /// </summary>
        /// <param name="remoteEndpointId">
        /// Remote endpoint identifier of who has been disconnected.
        /// </param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
