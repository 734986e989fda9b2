// The start: does the engine's part for a player's first stage. It builds each scene it visits
// (Scenes.cs), runs frames, clicks the buttons a player would, holds keys and reports the contacts
// the stage would report, and prints what the game's own texts and fields show.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

string loaded = null;
SceneManager.sceneLoaded += (scene, mode) => { loaded = scene.name; Console.WriteLine($"Scene loaded: {scene.name}"); };
SceneManager.sceneLoaded += Scenes.Build;

void RunUntil(string scene)
{
    for (int i = 0; i < 2000 && loaded != scene; i++) Engine.Run(1);
    Engine.Run(2);
}
T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

SceneManager.LoadScene("Splash");
RunUntil("Menu");
Sound sound = Find<Sound>("Sound");
Console.WriteLine($"Menu: track {sound.BGMsrc.clip.name} playing {sound.BGMsrc.isPlaying}, title animator on {Find<Animator>("Judul").enabled}");
Find<GoTo>("Play").Goto("Level");
RunUntil("Level");
Console.WriteLine($"Level select: stage 2 lock shown {GameObject.Find("Kunci2") != null}");
Find<GoTo>("Stage1").Goto("Main");
RunUntil("Main");

Manager manager = Find<Manager>("GameManager");
GameObject player = GameObject.Find("Player");
Rigidbody2D body = player.GetComponent<Rigidbody2D>();
Collider2D playerCollider = player.GetComponent<Collider2D>();
void Report(string what) =>
    Console.WriteLine($"{what}: timer {manager.timer.text}, score {manager.SkorText.text}, player at {body.transform.position} "
        + $"speed {body.velocity} facing {(player.transform.localScale.x > 0 ? "right" : "left")}, time scale {Time.timeScale}");

Report($"Stage start, intro shown {manager.awal.activeSelf}, track {sound.BGMsrc.clip.name} playing {sound.BGMsrc.isPlaying}");
manager.AwalPilihan();
manager.AwalPilihan();
Engine.Run(2);
Report($"Intro closed, track playing {sound.BGMsrc.isPlaying}");
Input.Press(KeyCode.D);
Engine.Run(100);
Input.Release(KeyCode.D);
Report("Held D for 2 s");

GameObject.Find("Apple").SendMessage("OnTriggerEnter2D", playerCollider);
Engine.Run(1);
Report($"Took the apple, apple gone {GameObject.Find("Apple") == null}");

// The stand-in has no gravity: the start lets the player fall onto the enemy, as the engine would.
body.velocity = new Vector2(0, -3);
GameObject.Find("Ground").SendMessage("OnTriggerStay2D", GameObject.Find("Enemy").GetComponent<Collider2D>());
Engine.Run(1);
Report($"Stomped the enemy, enemy gone {GameObject.Find("Enemy") == null}, kalah left {GameObject.Find("Kalah(Clone)") != null}");
// The ground stops the bounce, as the engine's collisions would.
body.velocity = new Vector2(0, 0);
player.transform.position = new Vector2(player.transform.position.x, -1.04f);

GameObject.Find("CheckPoint").SendMessage("OnTriggerEnter2D", playerCollider);
Engine.Run(1);
Console.WriteLine($"Checkpoint: respawn at {player.GetComponent<Control>().CheckPoint}");
Input.Press(KeyCode.D);
Engine.Run(50);
GameObject.Find("Peti").SendMessage("OnTriggerEnter2D", playerCollider);
Engine.Run(2);
Input.Release(KeyCode.D);
Report($"Opened the chest, message shown {manager.pesan.activeSelf}");

manager.AkhirPilihan();
manager.AkhirPilihan();
Engine.Run(1);
Console.WriteLine($"Results shown {manager.final.activeSelf}: score {manager.finaltext.text}, fruit {manager.buah.text}, "
    + $"bacteria {manager.bakteri1.text} and {manager.bakteri2.text}");
RunUntil("Level");
Console.WriteLine($"Saved Level2 {PlayerPrefs.GetInt("Level2")}, Highscore1 {PlayerPrefs.GetInt("Highscore1")}, "
    + $"stage 2 lock shown {GameObject.Find("Kunci2") != null}");
Find<GoTo>("Back").Goto("Menu");
RunUntil("Menu");
Find<Quit>("Quit").Quits();
Engine.Run(1);
Console.WriteLine($"Quit: the run has ended {Engine.HasQuit}");
