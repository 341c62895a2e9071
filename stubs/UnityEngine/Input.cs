// Plain stand-in for Unity's Input, so that the module runs outside the engine:
// a key that Player.PressKey gives is down during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static List<KeyCode> keysDown = new List<KeyCode>();

        public static bool anyKeyDown { get { return keysDown.Count > 0; } }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }
}
