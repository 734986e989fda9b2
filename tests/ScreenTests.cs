/*
 * Xunit facts drive the front-end scenes through the Game, Engine and Scenes helpers. Each test
 * loads a scene, advances it with Engine.Run and asserts on the resulting objects, sounds,
 * PlayerPrefs or loaded scene. Timed hand-offs are checked by asserting just before and just after
 * the switch. The sound tests rely on one Sound instance outliving scene loads. The level-select
 * tests clear PlayerPrefs first, so the lock state depends only on what the scene and the test
 * write.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void SplashLoadsItsSceneAfterItsTime()
    {
        Game.Load("Splash");
        // The 45-step run and the 10-step run bracket the splash delay: Splash must still be
        // loaded after the first run, and Loading must have replaced it after the second.
        Engine.Run(45);
        Assert.True(Game.Loaded("Splash"));
        Engine.Run(10);
        Assert.True(Game.Loaded("Loading"));
    }

    [Fact]
    public void LoadingBarGrowsThenLoadsMenu()
    {
        Game.Load("Loading");
        // The bar already has this fill, checked to four decimal places, right after load and
        // before any step runs.
        Assert.Equal(0.102f, GameObject.Find("Bar").GetComponent<Image>().fillAmount, 4);
        // As with the splash, 110 steps leave Loading in place, and ten more must have switched to
        // Menu.
        Engine.Run(110);
        Assert.True(Game.Loaded("Loading"));
        Engine.Run(10);
        Assert.True(Game.Loaded("Menu"));
    }

    [Fact]
    public void MenuPlaysItsTrackAndItsButtonsWork()
    {
        Game.Load("Menu");
        Assert.True(GameObject.Find("Judul").GetComponent<Animator>().enabled);
        Assert.Equal("bgm0", Game.Sound.BGMsrc.clip.name);
        Assert.True(Game.Sound.BGMsrc.isPlaying);
        // The Play button's GoTo is called directly with the target name, and one step is enough
        // for the load to show.
        GameObject.Find("Play").GetComponent<GoTo>().Goto("Level");
        Engine.Run(1);
        Assert.True(Game.Loaded("Level"));
        // Menu is reloaded because the previous step left Level active, and the Quit object is
        // looked up in Menu.
        Game.Load("Menu");
        GameObject.Find("Quit").GetComponent<Quit>().Quits();
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SoundPersistsAndPlays()
    {
        Game.Load("Menu");
        Sound sound = Game.Sound;
        Game.Load("Level");
        // The same Sound instance must still be reachable after the scene switch.
        Assert.Same(sound, Game.Sound);
        // A second Sound built by Scenes.Sound must be deactivated as soon as Scenes.Wake runs and
        // destroyed after one step, so only the first instance remains.
        Sound copy = Scenes.Sound();
        Scenes.Wake();
        Assert.False(copy.gameObject.activeSelf);
        Engine.Run(1);
        Assert.True(copy == null);
        sound.PlayBGM(3);
        Assert.Equal("bgm3", sound.BGMsrc.clip.name);
        sound.Pause();
        Assert.False(sound.BGMsrc.isPlaying);
        sound.Unpause();
        Assert.True(sound.BGMsrc.isPlaying);
        sound.Stage1SfxPlay(4);
        Assert.True(sound.Stage1Sfx[4].isPlaying);
        sound.Stage1SfxStop(4);
        Assert.False(sound.Stage1Sfx[4].isPlaying);
    }

    [Fact]
    public void MuteTogglesSilenceAndRestore()
    {
        Game.Load("Menu");
        Sound sound = Game.Sound;
        // MuteBGM and MuteSfx act as toggles. The first pair of calls drives every volume to 0,
        // and the second pair restores 1, each seen after one step.
        sound.MuteBGM();
        sound.MuteSfx();
        Engine.Run(1);
        Assert.Equal(0, sound.BGMsrc.volume);
        Assert.All(sound.Stage1Sfx, s => Assert.Equal(0, s.volume));
        sound.MuteBGM();
        sound.MuteSfx();
        Engine.Run(1);
        Assert.Equal(1, sound.BGMsrc.volume);
        Assert.All(sound.Stage1Sfx, s => Assert.Equal(1, s.volume));
    }

    [Fact]
    public void LevelSelectSeedsLocksAndOpensForThisVisit()
    {
        // With PlayerPrefs empty, loading Level must seed the Level2 to Level7 keys, and every
        // Kunci object must still exist.
        PlayerPrefs.DeleteAll();
        Game.Load("Level");
        for (int i = 2; i <= 7; i++)
        {
            Assert.True(PlayerPrefs.HasKey("Level" + i));
            Assert.NotNull(GameObject.Find("Kunci" + i));
        }
        // Open removes Kunci7 in the current scene only; reloading Level shows that lock again.
        GameObject.Find("SelectLevel").GetComponent<SelectLevelManager>().Open();
        Engine.Run(1);
        Assert.Null(GameObject.Find("Kunci7"));
        Game.Load("Level");
        Assert.NotNull(GameObject.Find("Kunci7"));
    }

    [Fact]
    public void EachSavedUnlockRemovesItsOwnLock()
    {
        for (int stage = 2; stage <= 7; stage++)
        {
            PlayerPrefs.DeleteAll();
            Game.Load("Level");
            // Writing 1 under one stage key between two loads must remove exactly that stage's
            // Kunci. For example, stage 4 leaves Kunci2, 3, 5, 6 and 7.
            PlayerPrefs.SetInt("Level" + stage, 1);
            Game.Load("Level");
            for (int i = 2; i <= 7; i++) Assert.Equal(i != stage, GameObject.Find("Kunci" + i) != null);
        }
    }

    [Fact]
    public void GalleryPagesThroughFifteenPages()
    {
        Game.Load("Menu");
        // The gallery is built by hand with 15 BG pages plus the Kiri and Kanan objects. One step
        // lets it show page 0 and Kanan and hide Kiri.
        Goto2 gallery = Game.Make("Galeri").AddComponent<Goto2>();
        gallery.BG = Enumerable.Range(0, 15).Select(i => new GameObject("BG" + i)).ToArray();
        gallery.kiri = new GameObject("Kiri");
        gallery.kanan = new GameObject("Kanan");
        Engine.Run(1);
        Assert.True(gallery.BG[0].activeSelf && gallery.kanan.activeSelf);
        Assert.False(gallery.BG[1].activeSelf || gallery.kiri.activeSelf);
        gallery.Kanan();
        Assert.True(gallery.BG[1].activeSelf && gallery.kiri.activeSelf && gallery.kanan.activeSelf);
        Assert.False(gallery.BG[0].activeSelf);
        // Thirteen more Kanan calls go from page 1 to page 14, the last page, where Kanan is
        // hidden. Fourteen Kiri calls then return to page 0, where Kiri is hidden.
        for (int i = 0; i < 13; i++) gallery.Kanan();
        Assert.True(gallery.BG[14].activeSelf);
        Assert.False(gallery.kanan.activeSelf || gallery.BG[13].activeSelf);
        for (int i = 0; i < 14; i++) gallery.Kiri();
        Assert.True(gallery.BG[0].activeSelf && gallery.kanan.activeSelf);
        Assert.False(gallery.kiri.activeSelf);
        gallery.Goto("Level");
        Engine.Run(1);
        Assert.True(Game.Loaded("Level"));
    }

    [Fact]
    public void LevelCompleteBalloonsRiseAndWrap()
    {
        Game.Load("LevelComplete");
        // The prefab is built in code with the components Balon uses and two sprites, and is then
        // handed to LevelComManager.
        GameObject balon = Scenes.Prefab("Balon");
        balon.AddComponent<SpriteRenderer>();
        balon.AddComponent<Rigidbody2D>();
        balon.AddComponent<Balon>().balonSpr = new[] { new Sprite(), new Sprite() };
        new GameObject("Manager").AddComponent<LevelComManager>().balon = balon;
        Engine.Run(1);
        var balloons = new List<GameObject>();
        // Each found clone is renamed so the next Find returns a different one, which counts every
        // spawned balloon.
        for (GameObject b; (b = GameObject.Find("Balon(Clone)")) != null; b.name = "Counted") balloons.Add(b);
        Assert.Equal(50, balloons.Count);
        Assert.All(balloons, b =>
        {
            Assert.InRange(b.transform.position.x, 4.88f, 14.05f);
            Assert.InRange(b.transform.position.y, -6.93f, -4.02f);
            Assert.InRange(b.GetComponent<SpriteRenderer>().sortingOrder, -1000, -7);
            Assert.InRange(b.GetComponent<Rigidbody2D>().velocity.y, 1, 3);
        });
        // A balloon moved up to y 5.3 must reappear at y -5 after one step.
        balloons[0].transform.position = new Vector2(6, 5.3f);
        Engine.Run(1);
        Assert.Equal(-5, balloons[0].transform.position.y);
    }

    [Fact]
    public void ScreensSetsTheMainCameraAspect()
    {
        Game.Play();
        GameObject.Find("Main Camera").AddComponent<Screens>();
        Engine.Run(1);
        // The aspect must equal 1024 divided by 600, about 1.7067.
        Assert.Equal(1024f / 600f, Camera.main.aspect);
    }
}
