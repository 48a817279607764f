namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Callback.  Called when a conflict is detected in a saved game.  This implementation
    /// should attempt to resolve the conflict, and, on completion, must call
    /// ResolveSavedGame with the resolved data.
    /// </summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);
}
