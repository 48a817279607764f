using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Saved game metadata.
    /// </summary>
    /// 
    /// <remarks>
    /// An instance of this interface represents the metadata for a specific save file.
    /// </remarks>
    public interface ISavedGameMetadata
    {
        /// <summary>Gets a value indicating whether this save is open</summary>
        ///
        /// <returns>
        /// <c>true</c> if this instance is open; otherwise, <c>false</c>.
        /// </returns>
        bool IsOpen
        {
            // All members are get-only, so metadata cannot be changed through this interface.
            get;
        }

        /// <summary>Gets the filename.</summary>
        ///
        /// <returns>The filename.</returns>
        string Filename
        {
            get;
        }

        /// <summary>Gets the description for the data.</summary>
        ///
        /// <returns>The description.</returns>
        string Description
        {
            get;
        }

        /// <summary>Gets the cover image URL.</summary>
        ///
        /// <returns>The cover image URL.</returns>
        string CoverImageURL
        {
            get;
        }

        /// <summary>Gets the total time played for this save.</summary>
        ///
        /// <returns>The total time played.</returns>
        System.TimeSpan TotalTimePlayed
        {
            // UseLongestPlaytime picks between conflicting saves by comparing this value.
            get;
        }

        /// <summary>Gets the last modified timestamp.</summary>
        ///
        /// <returns>The last modified timestamp.</returns>
        System.DateTime LastModifiedTimestamp
        {
            // DateTime comparison ignores Kind, so two timestamps compare correctly only when both
            // use the same Kind.
            get;
        }
    }
}
