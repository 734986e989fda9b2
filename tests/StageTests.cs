/*
 * Xunit facts cover the play stages run by Manager. Each test loads a Main scene, steps it with
 * Engine.Run and calls Manager's handlers as the UI would. It then asserts on the timer and score
 * texts, panels, Time.timeScale, Sound and PlayerPrefs. A stage opens with awal shown and
 * timeScale at 0.0001, and two AwalPilihan calls are needed before the countdown runs. The ending
 * paths go through SkorFinal, the Peti chest with two AkhirPilihan calls, or game over. Tests that
 * read unlock or highscore keys clear PlayerPrefs first.
 */
using UnityEngine;
using Xunit;

public class StageTests
{
    [Fact]
    public void StageStartsFrozenThenCountsDown()
    {
        Manager m = Game.Load("Main");
        Assert.Equal("04 : 00", m.timer.text);
        Assert.True(m.awal.activeSelf);
        // 0.0001 rather than 0 is the frozen value asserted here and again after pausing.
        Assert.Equal(0.0001f, Time.timeScale);
        // Two AwalPilihan calls close the intro; 101 steps later the timer has moved from 04 : 00
        // to 03 : 58.
        m.AwalPilihan();
        m.AwalPilihan();
        Engine.Run(101);
        Assert.False(m.awal.activeSelf);
        Assert.Equal("03 : 58", m.timer.text);
    }

    [Fact]
    public void IntroPanelsStepThenPlayResumes()
    {
        Manager m = Game.Load("Main");
        Assert.False(Game.Sound.BGMsrc.isPlaying);
        Assert.False(m.canvas.activeSelf);
        // The first call swaps AwalJml[0] for AwalJml[1] while awal stays open. The second call
        // closes awal, shows the canvas, starts the track and sets timeScale to 1.
        m.AwalPilihan();
        Assert.True(m.AwalJml[1].activeSelf && m.awal.activeSelf);
        Assert.False(m.AwalJml[0].activeSelf);
        m.AwalPilihan();
        Engine.Run(2);
        Assert.False(m.awal.activeSelf);
        Assert.True(m.canvas.activeSelf && Game.Sound.BGMsrc.isPlaying);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    public void EachStagePlaysItsTrackAndUnlocksTheNext(int stage)
    {
        PlayerPrefs.DeleteAll();
        // Stage 1 is the scene Main, and stage n is Main plus n with the track bgm plus n. For
        // example, stage 3 loads Main3 and plays bgm3.
        Manager m = Game.Load(stage == 1 ? "Main" : "Main" + stage);
        Assert.Equal("bgm" + stage, Game.Sound.BGMsrc.clip.name);
        m.SkorFinal();
        // SkorFinal sets the next Level key to 1 and writes a Highscore key only for stages 1 to
        // 6. Stage 7 writes neither on this path.
        Assert.Equal(stage < 7, PlayerPrefs.GetInt("Level" + (stage + 1)) == 1);
        Assert.Equal(stage < 7, PlayerPrefs.HasKey("Highscore" + stage));
    }

    [Fact]
    public void CountdownFreezesWhilePausedAndEndsTheGameBelowZero()
    {
        Manager m = Game.Load("Main");
        // 300 steps with the intro still open leave the timer at 04 : 00, so the countdown waits
        // for the intro to close.
        Engine.Run(300);
        Assert.Equal("04 : 00", m.timer.text);
        m.AwalPilihan();
        m.AwalPilihan();
        // With timers at 1, the display reaches 00 : 00 within 55 steps, but game over waits for
        // the value to pass below zero. That shows 50 steps later, with Stage1Sfx[9] playing.
        m.timers = 1;
        Engine.Run(55);
        Assert.Equal("00 : 00", m.timer.text);
        Assert.False(m.gameOver.activeSelf);
        Engine.Run(50);
        Assert.Equal("00 : 00", m.timer.text);
        Assert.True(m.gameOver.activeSelf && Game.Sound.Stage1Sfx[9].isPlaying);
    }

    [Fact]
    public void TimerShowsTwoDigitMinutesAndPadsSeconds()
    {
        Manager m = Game.Play();
        // After 50 steps the display reads 10 : 09, that is 609 seconds as 10 minutes and 9
        // seconds. The minutes keep two digits and the single-digit seconds get a leading zero.
        m.timers = 610;
        Engine.Run(50);
        Assert.Equal("10 : 09", m.timer.text);
    }

    [Fact]
    public void PauseResumeGameOverReplayAndMenuButtons()
    {
        Manager m = Game.Play();
        // pausebut hides the canvas, stops the track and freezes time, and Unpausebut reverses all
        // three.
        m.pausebut();
        Engine.Run(1);
        Assert.True(m.pause.activeSelf);
        Assert.False(m.canvas.activeSelf || Game.Sound.BGMsrc.isPlaying);
        Assert.Equal(0.0001f, Time.timeScale);
        m.Unpausebut();
        Engine.Run(1);
        Assert.False(m.pause.activeSelf);
        Assert.True(m.canvas.activeSelf && Game.Sound.BGMsrc.isPlaying);
        Assert.Equal(1, Time.timeScale);
        m.GameOver();
        Assert.True(m.gameOver.activeSelf);
        Assert.False(m.canvas.activeSelf);
        // Replay loads the named scene, and that scene's GameManager then returns to Menu through
        // ToMenu.
        m.Replay("Main3");
        Engine.Run(1);
        Assert.True(Game.Loaded("Main3"));
        GameObject.Find("GameManager").GetComponent<Manager>().ToMenu();
        Engine.Run(1);
        Assert.True(Game.Loaded("Menu"));
    }

    [Fact]
    public void FruitPopupsAndStompsAreTallied()
    {
        Manager m = Game.Play();
        // Touching Apple removes it, plays Stage1Sfx[2], adds 100 and spawns a Skor popup above y
        // -1.04 that is gone after 40 steps.
        Game.Touch(GameObject.Find("Apple"), Game.Player);
        Engine.Run(1);
        Assert.Null(GameObject.Find("Apple"));
        Assert.True(Game.Sound.Stage1Sfx[2].isPlaying);
        Assert.Equal("100", m.SkorText.text);
        GameObject popup = GameObject.Find("Skor(Clone)");
        Assert.True(popup.transform.position.y > -1.04f);
        Engine.Run(40);
        Assert.True(popup == null);
        // A Nilai object with nilais set to 1 raises the score from 100 to 300 after one step.
        new GameObject("Nilai").AddComponent<Nilai>().nilais = 1;
        Engine.Run(1);
        Assert.Equal("300", m.SkorText.text);
        // A stomped Enemy of Type 1 counts toward bakteri2, so the tally reads one buah, zero
        // bakteri1 and one bakteri2.
        GameObject.Find("Enemy").GetComponent<Enemy>().Type = 1;
        Game.Stomp(GameObject.Find("Enemy"));
        m.SkorFinal();
        Assert.Equal("x 1", m.buah.text);
        Assert.Equal("x 0", m.bakteri1.text);
        Assert.Equal("x 1", m.bakteri2.text);
    }

    [Fact]
    public void ChestEndsTheStageThroughOutroToResults()
    {
        PlayerPrefs.DeleteAll();
        Manager m = Game.Play();
        Control control = Game.Player.GetComponent<Control>();
        // isRight is set first so the test can see the chest clear it.
        control.isRight = true;
        Peti chest = GameObject.Find("Peti").GetComponent<Peti>();
        // Touching Peti clears isRight and hides its button. It also shows the buka sprite, opens
        // pesan with Stage1Sfx[8] and freezes time.
        Game.Touch(chest.gameObject, Game.Player);
        Engine.Run(1);
        Assert.False(control.isRight || chest.button.activeSelf);
        Assert.Same(chest.buka, chest.GetComponent<SpriteRenderer>().sprite);
        Assert.True(m.pesan.activeSelf && Game.Sound.Stage1Sfx[8].isPlaying);
        Assert.Equal(0.0001f, Time.timeScale);
        m.AkhirPilihan();
        Assert.True(m.AkhirJml[1].activeSelf);
        Assert.False(m.AkhirJml[0].activeSelf);
        // The second AkhirPilihan closes pesan, shows final with the score 0 and writes Level2 as
        // 1. Level loads 160 steps later.
        m.AkhirPilihan();
        Assert.True(m.final.activeSelf);
        Assert.False(m.pesan.activeSelf);
        Assert.Equal("0", m.finaltext.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Engine.Run(160);
        Assert.True(Game.Loaded("Level"));
    }

    [Fact]
    public void HKeyShowsTheResultsAtOnceInDevelopmentBuildsOnly()
    {
        Manager m = Game.Play();
        // An H press is ignored while Debug.isDebugBuild is false and shows final once it is true.
        // The flag is reset before the assert so it does not leak into other tests.
        Input.Press(KeyCode.H);
        Input.Release(KeyCode.H);
        Engine.Run(1);
        Assert.False(m.final.activeSelf);
        Debug.isDebugBuild = true;
        Input.Press(KeyCode.H);
        Input.Release(KeyCode.H);
        Engine.Run(1);
        Debug.isDebugBuild = false;
        Assert.True(m.final.activeSelf);
    }

    [Fact]
    public void HighScoreIsKeptUnlessBeaten()
    {
        PlayerPrefs.SetInt("Highscore1", 500);
        Manager m = Game.Play();
        // A stored 500 beats 100 and stays, while a stored 50 is replaced by 100.
        m.NambahSkor(100);
        m.SkorFinal();
        Assert.Equal(500, PlayerPrefs.GetInt("Highscore1"));
        PlayerPrefs.SetInt("Highscore1", 50);
        m.SkorFinal();
        Assert.Equal(100, PlayerPrefs.GetInt("Highscore1"));
    }

    [Fact]
    public void StageSixEndsWithTheCutscene()
    {
        Manager m = Game.Play("Main6");
        GameObject player = Game.Player, cam = GameObject.Find("Main Camera");
        // On Main6, after 210 steps the player, canvas and final are hidden, CameraClamp is off
        // and the camera sits at x 110.54 with Ending present. After 700 more steps Level is
        // loaded.
        m.SkorFinal();
        Engine.Run(210);
        Assert.False(player.activeSelf || m.canvas.activeSelf || m.final.activeSelf);
        Assert.False(cam.GetComponent<CameraClamp>().enabled);
        Assert.Equal(110.54f, cam.transform.position.x);
        Assert.NotNull(GameObject.Find("Ending"));
        Engine.Run(700);
        Assert.True(Game.Loaded("Level"));
    }

    [Fact]
    public void StageSevenSavesItsHighScoreAndFadesToLevelComplete()
    {
        PlayerPrefs.DeleteAll();
        Manager m = Game.Play("Main7");
        // On Main7 the chest path writes Highscore7 as 200 and skips the final panel. Within 55
        // steps black's alpha reaches 1 and LevelComplete loads.
        m.NambahSkor(200);
        Game.Touch(GameObject.Find("Peti"), Game.Player);
        m.AkhirPilihan();
        m.AkhirPilihan();
        Assert.Equal(200, PlayerPrefs.GetInt("Highscore7"));
        Assert.False(m.final.activeSelf);
        Engine.Run(55);
        Assert.Equal(1, m.black.GetComponent<UnityEngine.UI.Image>().color.a, 3);
        Assert.True(Game.Loaded("LevelComplete"));
    }
}
