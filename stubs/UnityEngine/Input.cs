// Plain stand-in of the Unity engine: the keys that the host holds; not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D,
        S,
        Space,
        Mouse0
    }

    public static class Input
    {
        // The host sets held for the coming frames; before is what was held in the last frame.
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !before.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !held.Contains(key) && before.Contains(key);
        }
    }
}
