/*
 * Exercises the player's Control with keyboard input, on-screen sticks and sent contacts: walking,
 * jumping and landing, the rope, falls and checkpoints, the health bar, and the hazards that knock
 * or reset the player. Every test starts from Game.Play. Input.Press and Input.Release drive the
 * keys, while StickLeftRight and StickJump take pointer events directly. Knock-back is read from
 * the player's Rigidbody2D one frame after a contact. Resets are read after 110 frames, when the
 * player is back at x -2.91 with no checkpoint taken, or at the checkpoint's spot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void WalksBothWaysAndKeepsVerticalSpeedWithinSix()
    {
        Game.Play();
        Rigidbody2D body = Game.Body;
        Animator animator = Game.Player.GetComponent<Animator>();
        // Holding D for 60 frames brings the walk to 2.5, which the animator's Vel follows. The
        // player faces right and has moved past its start at -2.91.
        Input.Press(KeyCode.D);
        Engine.Run(60);
        Input.Release(KeyCode.D);
        Assert.Equal(2.5f, body.velocity.x, 1);
        Assert.Equal(2.5f, animator.GetFloat("Vel"), 1);
        Assert.Equal(1, Game.Player.transform.localScale.x);
        Assert.True(body.transform.position.x > -2.91f);
        body.velocity = new Vector2(0, 0);
        // The stick with left set gives the mirror result, -2.5 and a scale x of -1; isLeft is off
        // again once the pointer is up.
        StickLeftRight stick = Game.Make("Kiri").AddComponent<StickLeftRight>();
        stick.player = Game.Player;
        stick.left = true;
        stick.OnPointerDown(new PointerEventData());
        Engine.Run(60);
        stick.OnPointerUp(new PointerEventData());
        Assert.Equal(-2.5f, body.velocity.x, 1);
        Assert.Equal(-1, Game.Player.transform.localScale.x);
        Assert.False(Game.Player.GetComponent<Control>().isLeft);
        // Vertical speed is held within -6..6 after one frame either way, and falling sets the
        // animator's Down.
        body.velocity = new Vector2(0, 10);
        Engine.Run(1);
        Assert.Equal(6, body.velocity.y);
        body.velocity = new Vector2(0, -10);
        Engine.Run(1);
        Assert.Equal(-6, body.velocity.y);
        Assert.True(animator.GetBool("Down"));
    }

    [Fact]
    public void JumpsOnlyWhenLandedAndLandsOnAPijakanWhenNotRising()
    {
        Game.Play();
        Control control = Game.Player.GetComponent<Control>();
        Rigidbody2D body = Game.Body;
        // Space jumps at 5 and plays Stage1Sfx[0]. With Space still held and the body set to rise
        // at 1, five frames add no new jump.
        Input.Press(KeyCode.Space);
        Engine.Run(1);
        Assert.Equal(5, body.velocity.y, 3);
        Assert.True(control.isJump && Game.Sound.Stage1Sfx[0].isPlaying);
        body.velocity = new Vector2(0, 1);
        Engine.Run(5);
        Input.Release(KeyCode.Space);
        Assert.Equal(1, body.velocity.y, 3);
        Assert.True(Game.Player.GetComponent<Animator>().GetBool("isJump"));
        // Tanah, tagged Pijakan, is reported by the Ground detector. While the body still rises at
        // 1 the player stays jumping, and only at zero vertical speed does it land.
        GameObject ground = Game.Make("Tanah", "Pijakan"), detector = GameObject.Find("Ground");
        Game.Touch(detector, ground, "OnTriggerStay2D");
        Assert.True(control.isJump);
        body.velocity = new Vector2(0, 0);
        Game.Touch(detector, ground, "OnTriggerStay2D");
        Assert.False(control.isJump);
        // Now that the player has landed, StickJump on pointer down jumps at 5 again.
        StickJump stick = Game.Make("Lompat").AddComponent<StickJump>();
        stick.player = Game.Player;
        stick.OnPointerDown(new PointerEventData());
        Engine.Run(1);
        Assert.Equal(5, body.velocity.y, 3);
    }

    [Fact]
    public void RopeCatchesAPlayerNotRisingFastSwingsWithinFortyFiveAndAJumpLetsGo()
    {
        Game.Play();
        Control control = Game.Player.GetComponent<Control>();
        DistanceJoint2D joint = Game.Player.GetComponent<DistanceJoint2D>();
        GameObject rope = Game.Make("Tali");
        rope.AddComponent<Rigidbody2D>();
        rope.AddComponent<Rope>();
        // At an upward speed of 1.5 the rope does not catch. At 1 it does, enabling the
        // DistanceJoint2D and joining it to the rope's body.
        Game.Body.velocity = new Vector2(0, 1.5f);
        Game.Touch(rope, Game.Player);
        Assert.False(control.rope || joint.enabled);
        Game.Body.velocity = new Vector2(0, 1);
        Game.Touch(rope, Game.Player);
        Assert.True(control.rope && joint.enabled);
        Assert.Same(rope.GetComponent<Rigidbody2D>(), joint.connectedBody);
        Engine.Run(1);
        Assert.True(Game.Player.GetComponent<Animator>().GetBool("Rope"));
        // A Space press lets go: the joint is off and unlinked, and the jump gives 5 upward.
        Input.Press(KeyCode.Space);
        Engine.Run(1);
        Input.Release(KeyCode.Space);
        Assert.False(control.rope || joint.enabled);
        Assert.Null(joint.connectedBody);
        Assert.Equal(5, Game.Body.velocity.y, 3);
        Transform end = Game.Make("Ujung").AddComponent<Taliujung>().transform;
        // Taliujung keeps its angle within 45 either side of zero. 47 becomes 45, -47 becomes 315,
        // which is -45 read in the 0..360 range, and 30 is left as is.
        foreach (var (set, kept) in new[] { (47f, 45f), (-47f, 315f), (30f, 30f) })
        {
            end.eulerAngles = new Vector3(0, 0, set);
            Engine.Run(1);
            Assert.Equal(kept, end.eulerAngles.z, 2);
        }
    }

    [Fact]
    public void FallCostsALifeAndReturnsToTheLastCheckpoint()
    {
        Game.Play();
        GameObject player = Game.Player;
        Control control = player.GetComponent<Control>();
        // Touching the scene's CheckPoint removes it. Dropping the player to y -5 then takes the
        // bar to 0.9, shows the black screen and plays Stage1Sfx[5].
        Game.Touch(GameObject.Find("CheckPoint"), player);
        Engine.Run(1);
        Assert.Null(GameObject.Find("CheckPoint"));
        player.transform.position = new Vector2(20, -5);
        Engine.Run(1);
        Assert.Equal(0.9f, control.healthBar.fillAmount, 3);
        Assert.True(control.black.activeSelf && Game.Sound.Stage1Sfx[5].isPlaying);
        // 110 frames later the player is at (5, -1.04), the camera's x field is 7.91 and the black
        // screen is off. The bar is still at 0.9, so the fall cost one life only.
        Engine.Run(110);
        Assert.Equal(5, player.transform.position.x);
        Assert.Equal(-1.04f, player.transform.position.y);
        Assert.Equal(7.91f, control.cams.x, 3);
        Assert.False(control.black.activeSelf);
        Assert.Equal(0.9f, control.healthBar.fillAmount, 3);
    }

    [Fact]
    public void SpecialCheckpointsRebuildGrupAirAndStopTheCamera()
    {
        Game.Play();
        GameObject grup = new GameObject("GrupAir");
        // Control's grupAir gets the GrupAirPrefab, and a GrupAir object is there to be replaced.
        Game.Player.GetComponent<Control>().grupAir = Scenes.Prefab("GrupAirPrefab");
        GameObject check = Game.Make("Check");
        check.AddComponent<CheckPoint>().spesial = true;
        check.GetComponent<CheckPoint>().spesial2 = true;
        // A checkpoint with spesial and spesial2 set stops the camera. The next fall destroys the
        // old GrupAir, and a new one is found at z -10.
        Game.Touch(check, Game.Player);
        Assert.True(GameObject.Find("Main Camera").GetComponent<CameraClamp>().stopCam);
        Game.Player.transform.position = new Vector2(0, -5);
        Engine.Run(1);
        Assert.True(grup == null);
        Assert.Equal(-10, GameObject.Find("GrupAir").transform.position.z);
    }

    [Fact]
    public void HurtFlashesThenLivesDrainTheBarToGameOver()
    {
        Manager m = Game.Play();
        Control control = Game.Player.GetComponent<Control>();
        SpriteRenderer sprite = Game.Player.GetComponent<SpriteRenderer>();
        // Hurt2 tints the sprite's green to 88/255 and takes the bar to 0.9; 30 frames restore the
        // green.
        control.Hurt2();
        Assert.Equal(88 / 255f, sprite.color.g, 3);
        Engine.Run(30);
        Assert.Equal(1, sprite.color.g);
        Assert.Equal(0.9f, control.healthBar.fillAmount, 3);
        // After Hurt2, the fifth LifeDec swaps the bar's sprite to healthspr and the ninth shows
        // gameOver. If each call takes a tenth, as the falls here do, those levels are 0.4 and 0.
        for (int i = 0; i < 4; i++) control.LifeDec();
        Assert.NotSame(control.healthspr, control.healthBar.sprite);
        control.LifeDec();
        Assert.Same(control.healthspr, control.healthBar.sprite);
        for (int i = 0; i < 3; i++) control.LifeDec();
        Assert.False(m.gameOver.activeSelf);
        control.LifeDec();
        Assert.True(m.gameOver.activeSelf);
    }

    [Fact]
    public void HazardsSendThePlayerBackToTheCheckpoint()
    {
        Game.Play();
        Control control = Game.Player.GetComponent<Control>();
        // Hazard builds T with an Animator and lets one frame pass. It then puts the player at
        // (10, -1), touches and waits 110 frames for the return to x -2.91.
        void Hazard<T>() where T : Component, new()
        {
            GameObject hazard = Game.Make(typeof(T).Name);
            hazard.AddComponent<Animator>();
            hazard.AddComponent<T>();
            Engine.Run(1);
            Game.Player.transform.position = new Vector2(10, -1);
            Game.Touch(hazard, Game.Player);
            Engine.Run(110);
            Assert.Equal(-2.91f, Game.Player.transform.position.x);
        }
        Hazard<Fire>();
        Hazard<Gurita>();
        Hazard<Burung>();
        Hazard<MusuhHitamLv7>();
        Hazard<StalaktitLv7>();
        // Five hazard hits leave the bar at 0.5, a tenth each.
        Assert.Equal(0.5f, control.healthBar.fillAmount, 3);
    }

    [Fact]
    public void FireWithTestFreezesAndBurnsThePlayerUntilRespawn()
    {
        Game.Play();
        Rigidbody2D body = Game.Body;
        SpriteRenderer sprite = Game.Player.GetComponent<SpriteRenderer>();
        Fire fire = Game.Make("Api").AddComponent<Fire>();
        // With test set, the Fire also needs its gosong prefab.
        fire.test = true;
        fire.gosong = Scenes.Prefab("Gosong");
        body.velocity = new Vector2(2, 0);
        // The touch freezes the body as Static with no x speed, moves the sprite to the Default
        // sorting layer and makes a Gosong clone. 110 frames later the body is Dynamic, the layer
        // is Player and the player is back at -2.91.
        Game.Touch(fire.gameObject, Game.Player);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Assert.Equal(0, body.velocity.x);
        Assert.Equal("Default", sprite.sortingLayerName);
        Assert.NotNull(GameObject.Find("Gosong(Clone)"));
        Engine.Run(110);
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        Assert.Equal("Player", sprite.sortingLayerName);
        Assert.Equal(-2.91f, Game.Player.transform.position.x);
    }

    [Fact]
    public void ClawSpinnerAndRollerKnockThePlayerBack()
    {
        Game.Play();
        Rigidbody2D body = Game.Body;
        // Hit sets the player's x speed, touches, runs one frame, and expects the given x and an
        // upward 3.
        void Hit(GameObject hazard, float playerSpeed, float x)
        {
            body.velocity = new Vector2(playerSpeed, 0);
            Game.Touch(hazard, Game.Player);
            Engine.Run(1);
            Assert.Equal(x, body.velocity.x, 3);
            Assert.Equal(3, body.velocity.y, 3);
        }
        // Capit throws a player moving at 1 to -3. Putaran throws at 4.4 against the player's x
        // motion, and a still player goes to 4.4 one way or the other.
        Hit(Game.Make("Capit").AddComponent<Capit>().gameObject, 1, -3);
        GameObject spinner = Game.Make("Putaran");
        spinner.AddComponent<Putaran>();
        Hit(spinner, 1, -4.4f);
        Hit(spinner, -1, 4.4f);
        body.velocity = new Vector2(0, 0);
        Game.Touch(spinner, Game.Player);
        Engine.Run(1);
        Assert.Equal(4.4f, Mathf.Abs(body.velocity.x), 3);
        // The hit box is a child Kena with TupaiBolaLv72, under a body moving at 3; a player
        // moving at -1 is thrown to 3.
        GameObject roller = new GameObject("TupaiBola");
        roller.AddComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
        GameObject hitBox = Game.Make("Kena");
        hitBox.transform.SetParent(roller.transform);
        hitBox.AddComponent<TupaiBolaLv72>();
        Hit(hitBox, -1, 3);
        // Five knocks leave the bar at 0.5: Capit, Putaran three times and the roller.
        Engine.Run(30);
        Assert.Equal(0.5f, Game.Player.GetComponent<Control>().healthBar.fillAmount, 3);
    }

    [Fact]
    public void KeyIsTakenAndGoes()
    {
        Game.Play();
        // Taking the Kunci sets Control.key, plays Stage1Sfx[6] and destroys it.
        Game.Touch(Game.Make("Kunci").AddComponent<Key>().gameObject, Game.Player);
        Engine.Run(1);
        Assert.True(Game.Player.GetComponent<Control>().key && Game.Sound.Stage1Sfx[6].isPlaying);
        Assert.Null(GameObject.Find("Kunci"));
    }

    [Fact]
    public void PlatformCarriesThePlayerWhileOnIt()
    {
        Game.Play();
        GameObject platform = Game.Make("Papan");
        platform.AddComponent<Platform>();
        // While on the platform, the player moves with it: a move from 0 to 1 shifts the player
        // from -2.91 to -1.91 without a frame passing. After the exit the player has no parent and
        // stays put as the platform moves on.
        Game.Touch(platform, Game.Player);
        platform.transform.position = new Vector2(1, 0);
        Assert.Equal(-1.91f, Game.Player.transform.position.x, 3);
        Game.Touch(platform, Game.Player, "OnTriggerExit2D");
        platform.transform.position = new Vector2(2, 0);
        Assert.Null(Game.Player.transform.parent);
        Assert.Equal(-1.91f, Game.Player.transform.position.x, 3);
    }
}
