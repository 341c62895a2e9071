// Plain stand-in for Unity's SceneManager, so that the module runs outside the engine:
// AddScene registers how a scene is built; LoadScene builds it anew at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Func<GameObject>> scenes = new Dictionary<string, Func<GameObject>>();
        private static string sceneToLoad;
        private static Scene activeScene;
        internal static GameObject root;

        public static void AddScene(string name, Func<GameObject> build)
        {
            scenes[name] = build;
        }

        public static void LoadScene(string name)
        {
            sceneToLoad = name;
        }

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        internal static void EndOfFrame()
        {
            if (sceneToLoad == null)
                return;
            Object.Destroy(root);
            activeScene.name = sceneToLoad;
            sceneToLoad = null;
            root = scenes[activeScene.name]();
            Player.Awaken(root);
        }
    }
}
