/*
 * Drives enemies, bullets, a patrol, the stage-seven hazards and a cage through a loaded stage,
 * and checks their effects on velocities, transforms, sounds and spawned objects. Every test
 * begins with Game.Play, so it works on a freshly loaded stage with the intro closed. The tests
 * run one at a time, as Game.cs turns off parallel runs, and they share the static scene state.
 * Contacts are sent with Game.Touch and Game.Stomp straight to the object as trigger or collision
 * messages. Engine.Run then lets frames pass before the result is checked, and a destroyed object
 * is detected by comparing the test's reference with null.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void WalkerTurnsAtBalikKnocksThePlayerByKindAndDiesToABallFromAbove()
    {
        Game.Play();
        GameObject enemy = GameObject.Find("Enemy");
        Rigidbody2D body = enemy.GetComponent<Rigidbody2D>();
        // The walker's starting speed and facing are kept so the turn can be checked as an exact
        // sign flip, whichever way the scene starts it.
        float speed = body.velocity.x, scale = enemy.transform.localScale.x;
        Assert.Equal(1, Mathf.Abs(speed));
        // The object tagged Balik is made with Make so that Touch can pass its BoxCollider2D.
        Game.Touch(enemy, Game.Make("Balik", "Balik"));
        Engine.Run(1);
        Assert.Equal(-speed, body.velocity.x);
        Assert.Equal(-scale, enemy.transform.localScale.x);
        Game.Touch(enemy, Game.Player);
        Engine.Run(1);
        // The knock is three times the enemy's new velocity, which after the turn is -speed: with
        // speed 1 the enemy moves at -1, and the player is thrown to -3 and 3 upward.
        Assert.Equal(-speed * 3, Game.Body.velocity.x, 3);
        Assert.Equal(3, Game.Body.velocity.y, 3);
        // Switching idmonster to 1 changes the knock: with the player moving at +1 the expected
        // push is -4.4, the same figure the Putaran case in PlayerTests gives for that player
        // speed.
        enemy.GetComponent<Enemy>().idmonster = 1;
        Game.Body.velocity = new Vector2(1, 0);
        Game.Touch(enemy, Game.Player);
        Engine.Run(1);
        Assert.Equal(-4.4f, Game.Body.velocity.x, 3);
        GameObject ball = Game.Make("Bola", "Bola");
        // With the ball at height -2 the enemy survives, while at height 0 it dies; only the
        // ball's y changes between the two tries.
        ball.transform.position = new Vector2(3, -2);
        Game.Touch(enemy, ball, "OnTriggerStay2D");
        Engine.Run(1);
        Assert.NotNull(GameObject.Find("Enemy"));
        ball.transform.position = new Vector2(3, 0);
        Game.Touch(enemy, ball, "OnTriggerStay2D");
        Engine.Run(1);
        // The dead walker compares equal to null, Stage1Sfx[1] plays and a Kalah clone is made.
        Assert.True(enemy == null && Game.Sound.Stage1Sfx[1].isPlaying);
        Assert.NotNull(GameObject.Find("Kalah(Clone)"));
    }

    [Fact]
    public void StompNeedsAFallFasterThanOneAndAHalfThenBounces()
    {
        Game.Play();
        // A fall of exactly -1.5 is not enough and -1.6 is, so the stomp needs a downward speed
        // strictly above 1.5.
        Game.Stomp(GameObject.Find("Enemy"), -1.5f);
        Engine.Run(1);
        Assert.NotNull(GameObject.Find("Enemy"));
        Game.Stomp(GameObject.Find("Enemy"), -1.6f);
        Engine.Run(1);
        Assert.Null(GameObject.Find("Enemy"));
        Assert.NotNull(GameObject.Find("Kalah(Clone)"));
        // After the kill the player bounces to 3.5 upward and counts as jumping.
        Assert.Equal(3.5f, Game.Body.velocity.y, 3);
        Assert.True(Game.Player.GetComponent<Control>().isJump);
    }

    [Fact]
    public void ScorpionWalksShootsOnCooldownAndFallsToThreeStomps()
    {
        Game.Play();
        // The body is built by hand: a tagged object with KalajengkingUtama, plus a child Mata
        // whose Kalajengking holds the Peluru prefab to fire.
        GameObject scorpion = Game.Make("Kalajengking", "Kalajengking");
        Rigidbody2D body = scorpion.AddComponent<Rigidbody2D>();
        scorpion.AddComponent<SpriteRenderer>();
        scorpion.AddComponent<KalajengkingUtama>();
        GameObject sight = Game.Make("Mata");
        sight.transform.SetParent(scorpion.transform);
        sight.AddComponent<Kalajengking>().peluru = Scenes.Prefab("Peluru");
        Engine.Run(2);
        // The speed is read after two frames; it is 1 either way and flips on Balik as the
        // walker's does.
        float speed = body.velocity.x;
        Assert.Equal(1, Mathf.Abs(speed));
        Game.Touch(scorpion, Game.Make("Balik", "Balik"));
        Engine.Run(1);
        Assert.Equal(-speed, body.velocity.x);
        // About 113 frames after the build (2, 1 and 110), a sighting of the player still fires
        // nothing; 20 frames later it does.
        Engine.Run(110);
        Game.Touch(sight, Game.Player, "OnTriggerStay2D");
        Assert.Null(GameObject.Find("Peluru(Clone)"));
        Engine.Run(20);
        Game.Touch(sight, Game.Player, "OnTriggerStay2D");
        // The first shot is renamed so the later Find for Peluru(Clone) only sees a new one; one
        // frame on, a fresh sighting must not fire again.
        GameObject.Find("Peluru(Clone)").name = "Shot";
        Engine.Run(1);
        Game.Touch(sight, Game.Player, "OnTriggerStay2D");
        Assert.Null(GameObject.Find("Peluru(Clone)"));
        // A stomp on this target pushes the player to -6.
        FallsToThreeStomps(scorpion, -6);
    }

    /// <summary>Each stomp pushes the player off by push; the third removes the target.</summary>
    static void FallsToThreeStomps(GameObject target, float push)
    {
        // Uses Stomp's default fall of -3. After each stomp one frame lets the push land, then 30
        // more pass before the next stomp, and the target must outlive the first two.
        for (int i = 0; i < 3; i++)
        {
            Assert.True(target != null);
            Game.Stomp(target);
            Engine.Run(1);
            Assert.Equal(push, Game.Body.velocity.x, 3);
            Engine.Run(30);
        }
        Assert.True(target == null);
    }

    [Fact]
    public void BirdFallsToThreeStomps()
    {
        Game.Play();
        // The Burung target is built with only a tag, a sprite renderer and Burung; its stomp push
        // is -4.
        GameObject bird = Game.Make("Burung", "Burung");
        bird.AddComponent<SpriteRenderer>();
        bird.AddComponent<Burung>();
        FallsToThreeStomps(bird, -4);
    }

    [Fact]
    public void BulletsFlyLeftFaceTheirMotionKnockBackAndBurst()
    {
        Game.Play();
        // Both bullet kinds share the Ledakan prefab as their burst.
        GameObject blast = Scenes.Prefab("Ledakan");
        GameObject straight = Game.Make("Peluru"), arc = Game.Make("Peluru2");
        straight.AddComponent<Rigidbody2D>();
        straight.AddComponent<Peluru>().ledakan = blast;
        arc.AddComponent<Rigidbody2D>();
        arc.AddComponent<Peluru2>().ledakan = blast;
        Engine.Run(2);
        // After two frames the straight shot flies left at 7 with no tilt. The arcing one rises at
        // 2 and is tilted to 341.57 degrees, which is -18.43 read in Unity's 0..360 range.
        Assert.Equal(-7, straight.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(0, straight.transform.eulerAngles.z, 2);
        Assert.Equal(2, arc.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(341.57f, arc.transform.eulerAngles.z, 1);
        // A hit from the arcing shot throws the player to (-3, 3).
        Game.Touch(arc, Game.Player);
        Engine.Run(1);
        Assert.Equal(-3, Game.Body.velocity.x, 3);
        Assert.Equal(3, Game.Body.velocity.y, 3);
        // An empty Collision2D is enough to burst the straight shot: it is destroyed,
        // Stage1Sfx[12] plays and a Ledakan clone appears.
        straight.SendMessage("OnCollisionEnter2D", new Collision2D());
        Engine.Run(1);
        Assert.True(straight == null && Game.Sound.Stage1Sfx[12].isPlaying);
        Assert.NotNull(GameObject.Find("Ledakan(Clone)"));
    }

    [Fact]
    public void PatrolWalksStopsAndTurns()
    {
        Game.Play();
        GameObject mover = new GameObject("Mover");
        Rigidbody2D body = mover.AddComponent<Rigidbody2D>();
        Mover patrol = mover.AddComponent<Mover>();
        // With time and time2 both 0.5, the velocity is sampled 30 frames apart and reads -6, then
        // 0, then 6.
        patrol.time = 0.5f;
        patrol.time2 = 0.5f;
        Engine.Run(5);
        Assert.Equal(-6, body.velocity.x);
        Engine.Run(30);
        Assert.Equal(0, body.velocity.x);
        Engine.Run(30);
        Assert.Equal(6, body.velocity.x);
    }

    [Fact]
    public void StageSevenHazardsAttackRollAndFallAway()
    {
        // Stage Main7 is loaded for these three hazards.
        Game.Play("Main7");
        GameObject dark = new GameObject("MusuhHitam");
        Animator animator = dark.AddComponent<Animator>();
        dark.AddComponent<MusuhHitamLv7>();
        GameObject roller = new GameObject("TupaiBola");
        Rigidbody2D body = roller.AddComponent<Rigidbody2D>();
        roller.AddComponent<TupaiBolaLv7>();
        GameObject rock = new GameObject("Stalaktit");
        rock.AddComponent<StalaktitLv7>();
        Engine.Run(20);
        Assert.Equal(-3, body.velocity.x);
        // After 20 frames the roller moves at -3 and MusuhHitamLv7 has set no animator state; 250
        // frames later its state is Attack2.
        Assert.Null(animator.state);
        Engine.Run(250);
        Assert.Equal("Attack2", animator.state);
        // Putting the roller and the StalaktitLv7 object at y -6.1 removes both within one frame.
        roller.transform.position = new Vector2(0, -6.1f);
        rock.transform.position = new Vector2(0, -6.1f);
        Engine.Run(1);
        Assert.True(roller == null && rock == null);
    }

    [Fact]
    public void CageLosesItsPartsInTurnThenFreesTheEnemy()
    {
        Game.Play();
        GameObject cage = Game.Make("Gantungan");
        Animator animator = cage.AddComponent<Animator>();
        Gantungan gantungan = cage.AddComponent<Gantungan>();
        // The three parts are named Tali0..Tali2, and musuh gets a second BoxCollider2D on top of
        // the one Make adds.
        gantungan.goDestr = new[] { new GameObject("Tali0"), new GameObject("Tali1"), new GameObject("Tali2") };
        gantungan.musuh = Game.Make("Musuh");
        BoxCollider2D second = gantungan.musuh.AddComponent<BoxCollider2D>();
        // Each touch removes the highest-numbered part left: after the first touch Tali0 and Tali1
        // remain, and after the third none do.
        for (int part = 2; part >= 0; part--)
        {
            Assert.True(second.enabled);
            Game.Touch(cage, Game.Player);
            Engine.Run(1);
            for (int i = 0; i < 3; i++) Assert.Equal(i < part, GameObject.Find("Tali" + i) != null);
        }
        // Once the last part goes, the added collider is off. GetComponent returns the first
        // BoxCollider2D, and it shows Make's collider still on; the animator is set to Play.
        Assert.False(second.enabled);
        Assert.True(gantungan.musuh.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal("Play", animator.state);
    }
}
