// Stand-in for the parts of the Unity engine that stand in namespaces of their own.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) => Console.WriteLine("LoadScene " + name);
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Signed out until the host signs the player in.
    public class LocalUser
    {
        public bool authenticated;
    }
}
