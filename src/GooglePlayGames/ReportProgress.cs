/*
 * Delegate that takes an id and a progress value, and reports success or failure through a bool
 * callback.
 */
namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
            System.Action<bool> callback);
}
