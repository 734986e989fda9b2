/*
 * Checks stage parts against a running stage: the web trap, the drop and way-up transitions,
 * camera limits, water steps, the bubble, the ball's reset and small effects. Every test starts
 * with Game.Play and builds its part by hand. It fills the part's public fields with prefabs from
 * Scenes.Prefab or with the manager's objects, such as m.black and m.canvas. Contacts go through
 * Game.Touch, and Engine.Run spans the waits each part needs, so the frame counts here are the
 * timing each expected result relies on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PartsTests
{
    [Fact]
    public void WebTrapsThePlayerUntilSixPresses()
    {
        Game.Play();
        GameObject player = Game.Player;
        GameObject web = Game.Make("JaringLaba");
        Animator animator = web.AddComponent<Animator>();
        // The trap prefab carries a Terjerat that holds the Spawner prefab, and the web gets the
        // trap as downPlayer.
        GameObject trapped = Scenes.Prefab("Terjerat");
        trapped.AddComponent<Terjerat>().spawner = Scenes.Prefab("Spawner");
        web.AddComponent<Jaring>().downPlayer = trapped;
        // The player is placed at x 4 so that the trap's position, and the player's after release,
        // can be checked against it.
        player.transform.position = new Vector2(4, -1);
        Game.Touch(web, player);
        // On contact the player is hidden, the web's animation is all but stopped and the Terjerat
        // object sits at the player's x.
        Assert.False(player.activeSelf);
        Assert.True(animator.speed < 0.001f);
        Assert.Equal(4, GameObject.Find("Terjerat").transform.position.x);
        StickLeftRight stick = Game.Make("Kanan").AddComponent<StickLeftRight>();
        stick.player = player;
        // Five presses alternate the A key and the Kanan stick's pointer down and up, so both
        // inputs count; the player must still be caught after them.
        for (int i = 0; i < 5; i++)
        {
            if (i % 2 == 0)
            {
                Input.Press(KeyCode.A);
                Input.Release(KeyCode.A);
            }
            else
            {
                stick.OnPointerDown(new PointerEventData());
                stick.OnPointerUp(new PointerEventData());
            }
            Engine.Run(1);
        }
        Assert.False(player.activeSelf);
        // The sixth press, on D, frees the player at x 4 facing right, removes the web and the
        // trap, and spawns a Spawner clone.
        Input.Press(KeyCode.D);
        Input.Release(KeyCode.D);
        Engine.Run(1);
        Assert.True(player.activeSelf);
        Assert.Equal(4, player.transform.position.x);
        Assert.Equal(1, player.transform.localScale.x);
        Assert.Null(GameObject.Find("JaringLaba"));
        Assert.Null(GameObject.Find("Terjerat"));
        Assert.NotNull(GameObject.Find("Spawner(Clone)"));
    }

    [Fact]
    public void StandingStillOnTheDropMovesPlayerAndCameraBelowOnce()
    {
        Manager m = Game.Play();
        GameObject player = Game.Player;
        CameraClamp cam = GameObject.Find("Main Camera").GetComponent<CameraClamp>();
        GameObject spot = Game.Make("Turun");
        spot.transform.position = new Vector2(-2.8f, -1.04f);
        DownScr down = spot.AddComponent<DownScr>();
        down.black = m.black;
        down.cam = cam;
        down.downPlayer = Scenes.Prefab("Jatuh");
        // At an x speed of 0.5 the stay report does nothing. Only at zero velocity does the drop
        // start: the player is hidden, a Jatuh clone is made and Stage1Sfx[4] plays.
        Game.Body.velocity = new Vector2(0.5f, 0);
        Game.Touch(spot, player, "OnTriggerStay2D");
        Assert.True(player.activeSelf);
        Game.Body.velocity = new Vector2(0, 0);
        Game.Touch(spot, player, "OnTriggerStay2D");
        Assert.False(player.activeSelf);
        Assert.NotNull(GameObject.Find("Jatuh(Clone)"));
        Assert.True(Game.Sound.Stage1Sfx[4].isPlaying);
        // 130 frames later the player is back at x 145.734, and the camera's x and xmax fields are
        // 150 and 196.26. bgm8 plays and the spot has been destroyed, so the drop happens once.
        Engine.Run(130);
        Assert.True(player.activeSelf);
        Assert.Equal(145.734f, player.transform.position.x, 3);
        Assert.Equal(150, cam.x);
        Assert.Equal(196.26f, cam.xmax, 3);
        Assert.Equal("bgm8", Game.Sound.BGMsrc.clip.name);
        Assert.True(Game.Sound.BGMsrc.isPlaying && spot == null);
    }

    [Fact]
    public void StandingStillInTheWayUpMovesPlayerAndCameraOnce()
    {
        Manager m = Game.Play();
        GameObject player = Game.Player;
        CameraClamp cam = GameObject.Find("Main Camera").GetComponent<CameraClamp>();
        GameObject spot = Game.Make("Naik");
        Up up = spot.AddComponent<Up>();
        up.black = m.black;
        up.Uis = m.canvas;
        up.cam = cam;
        up.akarTumbal = new GameObject("AkarTumbal");
        up.akar = new GameObject("Akar");
        // Akar starts inactive so that its turning on can be checked, and AkarTumbal must be
        // destroyed.
        up.akar.SetActive(false);
        // The checks follow a second stay report, sent one frame after the first.
        Game.Touch(spot, player, "OnTriggerStay2D");
        Engine.Run(1);
        Game.Touch(spot, player, "OnTriggerStay2D");
        // The way up hides the canvas, shows Akar and plays Stage1Sfx[7].
        Assert.False(m.canvas.activeSelf);
        Assert.True(up.akar.activeSelf && Game.Sound.Stage1Sfx[7].isPlaying);
        Assert.Null(GameObject.Find("AkarTumbal"));
        // After 130 frames the player is at x 104.68 and the black screen's alpha is within 1.
        // Sixty more frames bring the camera to 107.49 with xmax 133.58, bgm1 playing, the canvas
        // back, the black alpha at 0 and the spot gone.
        Engine.Run(130);
        Assert.Equal(104.68f, player.transform.position.x, 3);
        Assert.True(m.black.GetComponent<UnityEngine.UI.Image>().color.a <= 1);
        Engine.Run(60);
        Assert.Equal(107.49f, cam.x, 3);
        Assert.Equal(133.58f, cam.xmax, 3);
        Assert.Equal("bgm1", Game.Sound.BGMsrc.clip.name);
        Assert.True(Game.Sound.BGMsrc.isPlaying && m.canvas.activeSelf && spot == null);
        Assert.Equal(0, m.black.GetComponent<UnityEngine.UI.Image>().color.a, 3);
    }

    [Fact]
    public void CamerasFollowRightOnlyWithinTheirLimits()
    {
        Game.Play();
        GameObject player = Game.Player;
        Transform cam = GameObject.Find("Main Camera").transform;
        // At moves the player, runs one frame and checks the camera's x and y to three decimals.
        void At(float px, float py, float cx, float cy)
        {
            player.transform.position = new Vector2(px, py);
            Engine.Run(1);
            Assert.Equal(cx, cam.position.x, 3);
            Assert.Equal(cy, cam.position.y, 3);
        }
        // With the player at (10, 3) the camera is at (12, 3), two ahead in x; with the player at
        // (5, 10) it sits at x 10, not 7, and y 4.81, below the player.
        At(10, 3, 12, 3);
        At(5, 10, 10, 4.81f);
        // Once touched, SetCamY with ymax 8 lets the camera reach y 8 with the player at 10.
        SetCamY setY = Game.Make("SetY").AddComponent<SetCamY>();
        setY.cam = cam.GetComponent<CameraClamp>();
        setY.ymax = 8;
        Game.Touch(setY.gameObject, player);
        At(5, 10, 10, 8);
        // Far right and low, the camera stops at x 88.5 and y 0, and its z stays -10.
        At(100, -1, 88.5f, 0);
        Assert.Equal(-10, cam.position.z);
        // cameraclamp2 takes the player's x exactly but keeps y at 0.
        cameraclamp2 second = new GameObject("Cam2").AddComponent<cameraclamp2>();
        second.player = player;
        player.transform.position = new Vector2(20, 3);
        Engine.Run(1);
        Assert.Equal(20, second.transform.position.x);
        Assert.Equal(0, second.transform.position.y);
    }

    [Fact]
    public void WaterStepSinksIntoItsReplacementAndBubbleComesBack()
    {
        Game.Play();
        // An object named GrupAir must exist, as the replacement step is expected to end up under
        // it.
        GameObject grup = new GameObject("GrupAir");
        PijakanAir step = Game.Make("Pijakan").AddComponent<PijakanAir>();
        step.ikan = new[] { new GameObject("Ikan") };
        step.ikan[0].SetActive(false);
        step.gantiPijakan = Scenes.Prefab("Ganti");
        // Touching the step shows its ikan at once; 55 frames later the step is destroyed and a
        // Ganti clone is a child of GrupAir.
        Game.Touch(step.gameObject, Game.Player);
        Assert.True(step.ikan[0].activeSelf);
        Engine.Run(55);
        Assert.True(step == null);
        Assert.Same(grup.transform, GameObject.Find("Ganti(Clone)").transform.parent);

        GameObject bubble = new GameObject("Gelembung");
        SpriteRenderer sprite = bubble.AddComponent<SpriteRenderer>();
        Rigidbody2D body = bubble.AddComponent<Rigidbody2D>();
        bubble.AddComponent<CircleCollider2D>();
        // v2 is (3, 4); two frames in, the bubble moves sideways at 1.4 in either direction.
        bubble.AddComponent<Bubble>().v2 = new Vector2(3, 4);
        Engine.Run(2);
        Assert.Equal(1.4f, Mathf.Abs(body.velocity.x), 3);
        // After 1000 more frames it is hidden, its collider is off and its body is Static. After
        // 100 more it is destroyed, and a new Gelembung stands at x 3, v2's x, with its sprite
        // shown.
        Engine.Run(1000);
        Assert.False(sprite.enabled || bubble.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Engine.Run(100);
        Assert.True(bubble == null);
        GameObject back = GameObject.Find("Gelembung");
        Assert.Equal(3, back.transform.position.x, 1);
        Assert.True(back.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void LastWaterStepJustGoesAndLeavingStopsTheCount()
    {
        Game.Play();
        PijakanAir step = Game.Make("Pijakan").AddComponent<PijakanAir>();
        // An empty ikan array and terakhir set make this a last step, which only goes away.
        step.ikan = new GameObject[0];
        step.terakhir = true;
        Game.Touch(step.gameObject, Game.Player);
        Engine.Run(30);
        // Thirty frames from a fresh touch were not enough, since the step is still there after
        // the exit and 30 more frames. The second 30 frames of contact then complete what the
        // first 30 began.
        Game.Touch(step.gameObject, Game.Player, "OnTriggerExit2D");
        Engine.Run(30);
        Assert.True(step != null);
        Game.Touch(step.gameObject, Game.Player);
        Engine.Run(30);
        Assert.True(step == null);
    }

    [Fact]
    public void BallBelowTheStageReturnsToItsStartStill()
    {
        Game.Play();
        GameObject ball = Game.Make("Bola", "Bola");
        Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Bola>();
        // The ball starts just below y -5 and moving; one frame later it is at (287.74, 9.75),
        // with an x speed of 0 and its constraints set to None.
        ball.transform.position = new Vector2(280, -5.1f);
        body.velocity = new Vector2(2, -5);
        Engine.Run(1);
        Assert.Equal(287.74f, ball.transform.position.x, 3);
        Assert.Equal(9.75f, ball.transform.position.y, 3);
        Assert.Equal(0, body.velocity.x);
        Assert.Equal(RigidbodyConstraints2D.None, body.constraints);
    }

    [Fact]
    public void EffectsExpireAnimateBobAndDrop()
    {
        Game.Play();
        GameObject effect = new GameObject("Efek");
        // With scnd 0.5, the AutoDestroy effect lives through 20 frames and is gone by 30.
        effect.AddComponent<AutoDestroy>().scnd = 0.5f;
        Animator animator = new GameObject("Anim").AddComponent<Animator>();
        animator.gameObject.AddComponent<Selfanimate>();
        Transform arrow = new GameObject("Panah").AddComponent<Panah>().transform;
        GameObject drop = new GameObject("Jatuh");
        drop.AddComponent<DownPl>();
        Engine.Run(20);
        Assert.True(effect != null);
        // Selfanimate sets the animator speed to 10000.
        Assert.Equal(10000, animator.speed);
        // Between frames 20 and 30, Panah rises from 0.5 to 0.55 and DownPl drops from -0.8 to -1,
        // 0.02 a frame on average; the DownPl object is destroyed by frame 60.
        Assert.Equal(0.5f, arrow.position.y, 3);
        Assert.Equal(-0.8f, drop.transform.position.y, 3);
        Engine.Run(10);
        Assert.True(effect == null);
        Assert.Equal(0.55f, arrow.position.y, 3);
        Assert.Equal(-1, drop.transform.position.y, 3);
        Engine.Run(30);
        Assert.True(drop == null);
    }
}
