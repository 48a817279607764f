namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Predefined conflict resolution strategies.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>Uses the saved game with the longest total time played.</summary>
        UseLongestPlaytime,
        /// <summary>Uses the saved game currently on the server.</summary>
        UseOriginal,
        /// <summary>Uses the locally unresolved saved game.</summary>
        UseUnmerged,
    }
}
