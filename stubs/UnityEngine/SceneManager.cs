// Plain stand-in of the Unity engine: scenes by build index and the frame loop; not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host registers a builder for each build index; it makes the scene's objects.
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        public static int loaded = -1;
        static int next = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            next = sceneBuildIndex;
        }

        // Drops the loaded scene's objects and builds the scene now: every Awake, then every Start.
        public static void Build(int index)
        {
            objects.Clear();
            loaded = index;
            next = -1;
            scenes[index]();
            foreach (GameObject o in objects.ToList())
            {
                o.Send("Awake");
            }
            foreach (GameObject o in objects.ToList())
            {
                o.Send("Start");
            }
        }

        // One frame of 0.02 s: Update of active scripts, then physics; a scene asked for loads last.
        public static void Frame()
        {
            foreach (GameObject o in objects.ToList())
            {
                if (o.activeInHierarchy)
                {
                    o.Send("Update");
                }
            }
            Physics2D.Step(0.02f);
            Input.before = Input.held;
            if (next >= 0)
            {
                Build(next);
            }
        }
    }
}
