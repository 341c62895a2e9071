using Synthesis.Example;
using UnityEngine;
using Xunit;

// The engine stand-in and the game's assets are static, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Synthesis.Tests
{
    public static class Make
    {
        /// <summary>
        /// An asset with the serialized fields that <paramref name="fields"/> names.
        /// </summary>
        public static T Asset<T>(object fields = null) where T : ScriptableObject
        {
            T asset = ScriptableObject.CreateInstance<T>();
            if (fields != null)
                GameData.Set(asset, fields);
            return asset;
        }

        /// <summary>
        /// Unlike Asset, fields is always passed on, even when null. The new GameObject is named
        /// after T.
        /// </summary>
        public static T Component<T>(object fields) where T : Component
        {
            T component = new GameObject(typeof(T).Name).AddComponent<T>();
            GameData.Set(component, fields);
            return component;
        }
    }
}
