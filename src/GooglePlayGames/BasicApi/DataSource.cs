namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where data should be loaded from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Load from network if cache is stale, otherwise load from cache.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Always load from network (and update the cache).
        /// </summary>
        ReadNetworkOnly
    }
}
