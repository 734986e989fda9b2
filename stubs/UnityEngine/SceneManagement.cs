// A plain stand-in for the Unity engine, not the engine: scene loading. Scenes are not files here;
// the host builds each scene's objects when sceneLoaded is raised.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; }
        public Scene(string name) { this.name = name; }
        /// <summary>True for the loaded scene only.</summary>
        public bool isLoaded { get { return name != null && name == SceneManager.loaded; } }
    }

    public static class SceneManager
    {
        internal static string loaded;
        static string pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { pending = sceneName; }

        public static Scene GetSceneByName(string name) { return new Scene(name); }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then raises sceneLoaded.</summary>
        internal static void LoadPending()
        {
            if (pending == null) return;
            loaded = pending;
            pending = null;
            foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                Engine.Kill(go);
            sceneLoaded?.Invoke(new Scene(loaded), LoadSceneMode.Single);
        }
    }
}
