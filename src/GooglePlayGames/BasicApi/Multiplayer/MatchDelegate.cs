/*
 * Callback signature that receives a turn-based match and a flag for whether to launch it
 * automatically.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match,
        bool shouldAutoLaunch);
}
