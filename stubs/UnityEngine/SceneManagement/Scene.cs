// Plain stand-in for Unity's Scene, so that the module runs outside the engine.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return SceneManager.root == null ? new GameObject[0] : new[] { SceneManager.root };
        }
    }
}
