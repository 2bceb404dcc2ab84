// Stand-in for Unity, written for these scripts.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(int buildIndex)
        {
            this.buildIndex = buildIndex;
        }

        public int buildIndex { get; }
        public string name => Engine.SceneName(buildIndex);

        /// <summary>
        /// Ignores buildIndex, unlike Unity's per-scene list.
        /// </summary>
        public GameObject[] GetRootGameObjects() => Engine.Objects.FindAll(go => go.transform.parent is null && !go.KeepOnLoad).ToArray();
    }
}
