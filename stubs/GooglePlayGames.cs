// Stand-in for Google Play Games, a sign-in service that is not here: Social itself answers for
// it in the engine's stand-in, signed out until the host signs in.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate() { }
    }
}
