namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status of the saved game UI request.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>A saved game was selected.</summary>
        SavedGameSelected = 1,

        /// <summary>The user closed the UI.</summary>
        UserClosedUI = 2,

        /// <summary>An internal error occurred.</summary>
        InternalError = -1,

        /// <summary>The request timed out.</summary>
        TimeoutError = -2,

        /// <summary>Authentication failed.</summary>
        AuthenticationError = -3,

        /// <summary>A bad input was provided.</summary>
        BadInputError = -4,
    }
}
