namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data sources for reads. This determines whether a fetch should get
    /// data from the local cache only, or whether the request
    /// should also go out to the network.
    /// </summary>
    public enum DataSource {
        /// <summary>
        /// Cause the operation to read from both the network and
        /// the local cache. If the data is available locally, it will return
        /// quickly (assuming other restrictions are met). If not available
        /// locally, it will wait to see if the data is available from the network,
        /// and return with a timeout if not available within an
        /// implementation-defined amount of time. If a timeout occurs and the
        /// local cache option is specified, a second attempt will be made to
        /// return data from the local device.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Cause the operation to only read from the network, and store
        /// the results in the local device cache.
        /// </summary>
        ReadNetworkOnly
    }
}
