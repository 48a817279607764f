namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Where to read the data from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>Read either from cache or the network, whichever has the most up to date information.</summary>
        ReadCacheOrNetwork,
        /// <summary>Read the most up to date information from the network, return an error if unable to do so.</summary>
        ReadNetworkOnly,
    }
}
