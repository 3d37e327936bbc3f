using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Receives callbacks for when remote endpoints are discovered and lost during the advertising/discovery process.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when a remote endpoint is discovered.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a remote endpoint is lost.
        /// </summary>
        /// <param name="lostEndpointId">Endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
