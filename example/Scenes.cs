// The engine's part that the scenes would do, which are not written here: on SceneManager.sceneLoaded
// it builds a scene's objects from the game's own scripts and sets their public fields as the scene
// would. Blank sprites and named clips stand for art and sound.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    static readonly List<GameObject> roots = new List<GameObject>();
    static GameObject prefabs;

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Splash")
        {
            Splash splash = Obj("Splash").AddComponent<Splash>();
            splash.times = 1;
            splash.temp = "Loading";
        }
        else if (scene.name == "Loading")
        {
            GameObject bar = Obj("Bar");
            bar.AddComponent<Image>().fillAmount = 0.1f;
            bar.AddComponent<Loading>();
        }
        else if (scene.name == "Menu")
        {
            Sound();
            Obj("BGM").AddComponent<Playbgm>().nomerke = 0;
            GameObject title = Obj("Judul");
            title.AddComponent<Animator>().enabled = false;
            title.AddComponent<Judul>();
            Obj("Play").AddComponent<GoTo>();
            Obj("Quit").AddComponent<Quit>();
        }
        else if (scene.name == "Level")
        {
            Obj("SelectLevel").AddComponent<SelectLevelManager>().Kunci =
                Enumerable.Range(2, 6).Select(i => Obj("Kunci" + i)).ToArray();
            Obj("Stage1").AddComponent<GoTo>();
            Obj("Back").AddComponent<GoTo>();
        }
        else if (scene.name.StartsWith("Main"))
        {
            Stage(scene.name);
        }
        Wake();
    }

    /// <summary>An object built inactive, so that its fields are set before Awake; Wake activates the
    /// roots built active. A child is active or not under its parent.</summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
            go.SetActive(active);
        }
        else
        {
            go.SetActive(false);
            if (active) roots.Add(go);
        }
        return go;
    }

    public static void Wake()
    {
        foreach (GameObject go in roots) go.SetActive(true);
        roots.Clear();
    }

    /// <summary>A prefab: kept out of play under an inactive holder, copied by Instantiate.</summary>
    public static GameObject Prefab(string name, string tag = "Untagged")
    {
        if (prefabs == null)
        {
            prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
        }
        return Obj(name, prefabs, true, tag);
    }

    /// <summary>The first one built keeps itself across scene loads; later copies destroy themselves.</summary>
    public static Sound Sound()
    {
        GameObject go = Obj("Sound");
        Sound sound = go.AddComponent<Sound>();
        sound.BGMclip = Enumerable.Range(0, 15).Select(i => new AudioClip("bgm" + i)).ToArray();
        sound.BGMsrc = go.AddComponent<AudioSource>();
        sound.Stage1Sfx = Enumerable.Range(0, 13).Select(i => go.AddComponent<AudioSource>()).ToArray();
        return sound;
    }

    public static Text Text(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>A stage, Main to Main7: its manager, panels and texts, the player, the camera, a fruit,
    /// an enemy, a checkpoint and the chest; Main6 also holds the ending cutscene.</summary>
    public static Manager Stage(string name)
    {
        Sound();
        GameObject canvas = Obj("Canvas");
        GameObject black = Obj("Black", null, false);
        black.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        GameObject pesan = Obj("Pesan", null, false);
        GameObject awal = Obj("Awal", null, false);
        GameObject final = Obj("Final", null, false);

        Manager m = Obj("GameManager").AddComponent<Manager>();
        m.canvas = canvas;
        m.black = black;
        m.pesan = pesan;
        m.awal = awal;
        m.final = final;
        m.pause = Obj("Pause", null, false);
        m.gameOver = Obj("GameOver", null, false);
        m.SkorText = Text("Skor", canvas);
        m.timer = Text("Timer", canvas);
        m.finaltext = Text("FinalSkor", final);
        m.buah = Text("Buah", final);
        m.bakteri1 = Text("Bakteri1", final);
        m.bakteri2 = Text("Bakteri2", final);
        m.AwalJml = new[] { Obj("Awal1", awal), Obj("Awal2", awal, false) };
        m.AkhirJml = new[] { Obj("Akhir1", pesan), Obj("Akhir2", pesan, false) };
        m.spesial = name == "Main6";
        m.spesial2 = name == "Main7";

        GameObject player = Player(canvas, black);
        GameObject cam = Obj("Main Camera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        CameraClamp clamp = cam.AddComponent<CameraClamp>();
        clamp.player = player;
        player.GetComponent<Control>().cams = clamp;

        GameObject skor = Prefab("Skor");
        skor.AddComponent<Nilai>().nilais = 0;
        GameObject apple = Obj("Apple");
        apple.transform.position = new Vector2(1, -1.04f);
        apple.AddComponent<Apple>().skor = skor;

        GameObject enemy = Obj("Enemy", null, true, "Enemy");
        enemy.transform.position = new Vector2(3, -1.04f);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<BoxCollider2D>();
        enemy.AddComponent<SpriteRenderer>();
        GameObject kalah = Prefab("Kalah");
        kalah.AddComponent<AutoDestroy>().scnd = 1;
        enemy.AddComponent<Enemy>().kalah = kalah;

        GameObject check = Obj("CheckPoint");
        check.transform.position = new Vector2(5, -1.04f);
        check.AddComponent<BoxCollider2D>();
        check.AddComponent<CheckPoint>();

        GameObject chest = Obj("Peti");
        chest.transform.position = new Vector2(8, -1.04f);
        chest.AddComponent<SpriteRenderer>();
        chest.AddComponent<BoxCollider2D>();
        Peti peti = chest.AddComponent<Peti>();
        peti.buka = new Sprite();
        peti.pesan = pesan;
        peti.button = Obj("PauseButton", canvas);

        if (m.spesial)
        {
            FilmStage6 film = Obj("FilmStage6").AddComponent<FilmStage6>();
            film.player = player;
            film.cam = cam;
            film.black = black;
            film.ui = canvas;
            film.obj = Obj("Ending", null, false);
            film.skorfinal = final;
        }
        return m;
    }

    /// <summary>The player as a stage holds it, with its ground detector child and health bar.</summary>
    public static GameObject Player(GameObject canvas, GameObject black)
    {
        GameObject player = Obj("Player", null, true, "Player");
        player.transform.position = new Vector2(-2.91f, -1.04f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>().sortingLayerName = "Player";
        player.AddComponent<DistanceJoint2D>().enabled = false;
        player.AddComponent<BoxCollider2D>();
        Control control = player.AddComponent<Control>();
        control.black = black;
        control.healthspr = new Sprite();
        control.healthBar = Obj("HealthBar", canvas).AddComponent<Image>();
        GameObject ground = Obj("Ground", player);
        ground.AddComponent<BoxCollider2D>();
        ground.AddComponent<GroundDetector>();
        return player;
    }
}
