/*
 * Loads byte data from a numbered slot or updates it, and reports the result through a listener.
 */
namespace GooglePlayGames.Native
{
    using GooglePlayGames.BasicApi;
    internal interface AppStateClient
    {
        void LoadState(int slot, OnStateLoadedListener listener);

        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);

    }
}
