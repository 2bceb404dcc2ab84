// Stand-in for Unity, written for these scripts.
namespace UnityEngine
{
    public static class Application
    {
        public static void Quit()
        {
            Engine.QuitRequested = true;
            Engine.Event("quit");
        }
    }
}
