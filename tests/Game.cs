// The tests' one shared helper: loads scenes through the start's builders, makes objects and
// reports contacts as the engine would.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    static Game() { SceneManager.sceneLoaded += Scenes.Build; }

    /// <summary>Loads the scene (again, if the last one's coroutines loaded another) and runs its first
    /// frame; returns its manager, if any.</summary>
    public static Manager Load(string scene)
    {
        Engine.HasQuit = false;
        do
        {
            SceneManager.LoadScene(scene);
            Engine.Run(1);
        }
        while (!Loaded(scene));
        Time.timeScale = 1;
        Engine.Run(1);
        return GameObject.Find("GameManager")?.GetComponent<Manager>();
    }

    /// <summary>Loads a stage and closes its intro, so that play runs.</summary>
    public static Manager Play(string scene = "Main")
    {
        Manager m = Load(scene);
        m.AwalPilihan();
        m.AwalPilihan();
        Engine.Run(1);
        return m;
    }

    public static bool Loaded(string scene) { return SceneManager.GetSceneByName(scene).isLoaded; }
    public static Sound Sound { get { return GameObject.Find("Sound").GetComponent<Sound>(); } }
    public static GameObject Player { get { return GameObject.Find("Player"); } }
    public static Rigidbody2D Body { get { return Player.GetComponent<Rigidbody2D>(); } }

    public static GameObject Make(string name, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    /// <summary>The player falls onto the target, which its ground detector reports.</summary>
    public static void Stomp(GameObject target, float fall = -3)
    {
        Body.velocity = new Vector2(0, fall);
        Touch(GameObject.Find("Ground"), target, "OnTriggerStay2D");
    }

    /// <summary>Reports a contact of other with target.</summary>
    public static void Touch(GameObject target, GameObject other, string message = "OnTriggerEnter2D")
    {
        target.SendMessage(message, other.GetComponent<Collider2D>());
    }
}
