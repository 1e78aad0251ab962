namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Callback since the client can discover peers.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Callback triggered when a local endpoint discovers a remote endpoint.
        /// </summary>
        /// <param name="discoveredEndpoint">The details of the remote
        /// endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Callback triggered when a remote endpoint is lost.
        /// </summary>
        /// <param name="lostEndpointId">The endpoint ID of the lost endpoint.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
