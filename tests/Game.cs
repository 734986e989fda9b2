// The tests' one shared helper: loads a scene through the start's builders and runs frames.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    static Game() { SceneManager.sceneLoaded += Scenes.Build; }

    /// <summary>Loads the scene and runs its first frame; returns its manager, if any.</summary>
    public static Manager Load(string scene)
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(scene);
        Engine.Run(2);
        return GameObject.Find("GameManager")?.GetComponent<Manager>();
    }

    public static Sound Sound { get { return GameObject.Find("Sound").GetComponent<Sound>(); } }
}
