namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolver, used by an application to resolve conflicts found when loading
    /// or saving a game.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>Chooses the metadata.</summary>
        ///
        /// <remarks>
        /// May perform asynchronous work, but should be assumed to be run on an
        /// arbitrary thread.
        ///
        /// The application must call this with either the original
        /// or unmerged item to indicate which of the two should be
        /// merged to the server.
        ///
        /// To resolve a conflict where the data must be merged,
        /// the application must call this method (and pass either original
        /// or unmerged) and must then call commitResolution to write
        /// the merged file.
        /// </remarks>
        ///
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
