// Stand-in for Unity's UnityEngine.SceneManagement: scenes are registered by the start with a method
// that builds them in code; loading destroys what DontDestroyOnLoad does not keep and builds the new one.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private class Entry
        {
            public string name;
            public Action build;
        }

        private class Request
        {
            public int index;
            public AsyncOperation op;
            public int frame;
        }

        private static readonly SortedDictionary<int, Entry> scenes = new SortedDictionary<int, Entry>();
        private static readonly List<Request> requests = new List<Request>();
        private static Scene active = new Scene { buildIndex = -1 };

        /// <summary>The start's registration: build index, name, and the method that creates the scene's objects.</summary>
        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = new Entry { name = name, build = build };
        }

        public static Scene GetActiveScene() { return active; }

        /// <summary>Loads at the end of the current frame (the next frame when called outside one).</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            requests.Add(new Request { index = Check(sceneBuildIndex), frame = -1 });
        }

        public static void LoadScene(string sceneName) { LoadScene(IndexOf(sceneName)); }

        /// <summary>Loads at the end of the next frame; the operation is done then.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation();
            requests.Add(new Request { index = Check(sceneBuildIndex), op = op, frame = Time.frameCount });
            return op;
        }


        private static int Check(int index)
        {
            if (!scenes.ContainsKey(index))
            {
                throw new ArgumentException("Scene with build index " + index + " is not registered.");
            }
            return index;
        }

        private static int IndexOf(string sceneName)
        {
            foreach (var pair in scenes)
            {
                if (pair.Value.name == sceneName)
                {
                    return pair.Key;
                }
            }
            throw new ArgumentException("Scene '" + sceneName + "' is not registered.");
        }

        /// <summary>End of frame: performs the loads that are due.</summary>
        internal static void ProcessLoads()
        {
            foreach (Request r in requests.ToArray())
            {
                if (r.op != null && r.frame >= Time.frameCount)
                {
                    continue;
                }
                requests.Remove(r);
                LoadNow(r.index, true);
                if (r.op != null)
                {
                    r.op.isDone = true;
                }
            }
        }

        /// <summary>Destroys the old scene's objects, builds the new scene, sends Awake/OnEnable, then OnLevelWasLoaded.</summary>
        internal static void LoadNow(int index, bool sendLevelLoaded)
        {
            Entry e = scenes[Check(index)];
            Engine.building = true;
            Engine.ClearScene();
            active = new Scene { name = e.name, buildIndex = index };
            try
            {
                e.build();
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
            Engine.FinishBuild();
            if (sendLevelLoaded)
            {
                Engine.Broadcast("OnLevelWasLoaded", index, true, false);
            }
        }
    }
}
