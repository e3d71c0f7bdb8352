// Stand-in for UnityEngine.SceneManagement: scenes are the builders that the start registers by
// name; a load (at the end of the frame, as Unity does) destroys what is not DontDestroyOnLoad,
// runs the builder, wakes its objects and raises sceneLoaded; the first scripts that listen for
// OnApplicationFocus get it then.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public class AsyncOperation : YieldInstruction { }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> builders = new List<KeyValuePair<string, Action>>();
        static Scene active;
        static string pending;
        static bool focused;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Stand-in only: the builder that creates the named scene's objects.</summary>
        public static void Register(string name, Action builder)
        {
            builders.RemoveAll(b => b.Key == name);
            builders.Add(new KeyValuePair<string, Action>(name, builder));
        }

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string name) { pending = name; Loop.After(0f, LoadPending); }
        public static void LoadScene(int index) { LoadScene(builders[index].Key); }
        public static AsyncOperation LoadSceneAsync(string name) { LoadScene(name); return new AsyncOperation(); }

        static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            int index = builders.FindIndex(b => b.Key == name);
            if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded: it has no builder."); return; }
            Loop.Unload();
            Loop.Loading = true;
            active = new Scene { name = name, buildIndex = index };
            builders[index].Value();
            Loop.EndLoading();
            if (sceneLoaded != null) sceneLoaded(active, LoadSceneMode.Single);
            // The player has focus from its start: the first loaded scripts that listen hear it once.
            if (!focused) focused = Loop.SendToAll("OnApplicationFocus", true);
        }

        /// <summary>Stand-in only: forgets the scene and the sceneLoaded listeners (for a new start).</summary>
        public static void Reset() { sceneLoaded = null; pending = null; active = new Scene(); focused = false; }
    }
}
