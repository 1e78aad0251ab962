namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Callback since the client can receive messages.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Callback triggered when a remote endpoint sends data to the local
        /// endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint ID of the remote endpoint.</param>
        /// <param name="data">The data as a byte array.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> the message was sent
        /// reliably.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Callback triggered when a remote endpoint disconnects from the local
        /// endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint ID of the newly
        /// disconnected endpoint.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
