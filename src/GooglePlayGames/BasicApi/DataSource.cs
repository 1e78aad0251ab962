namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The source of the data to load.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from the cache first, falling back to the network if data is not
        /// found.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Read data from the network only.
        /// </summary>
        ReadNetworkOnly = 1,
    }
}
