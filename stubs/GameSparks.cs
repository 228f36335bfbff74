// Stand-in for the GameSparks SDK: only the settings type that GameSparksController names.
namespace GameSparks.Core
{
    public class GameSparksSettings
    {
    }
}
