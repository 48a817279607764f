namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status of a saved game request.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>Operation was successful.</summary>
        Success = 1,

        /// <summary>
        /// Call timed out.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// An internal error occurred.
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// Authentication failed.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// A bad input was provided. Should not occur.
        /// </summary>
        BadInputError = -4,
    }
}
