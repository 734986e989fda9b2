/*
 * Moves an enemy sideways at a fixed speed, turns it around at colliders tagged "Balik", knocks
 * the player back on contact, and removes it when a "Bola" object sits above it. Start picks a
 * random direction and sets speed from speed2. FixedUpdate then writes that speed into the
 * Rigidbody2D velocity every physics step. The trigger handlers flip the sign of speed or act on
 * the player. Create spawns the kalah prefab and is also called from GroundDetector when the
 * player stomps this enemy.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

    /// <summary>
    /// Signed horizontal speed, where the sign is the direction. It is set once in Start and
    /// flipped only by "Balik" triggers.
    /// </summary>
    float speed;
    public GameObject kalah;
    /// <summary>
    /// Selects the contact behaviour. 0 pushes the player in the enemy's own direction, 1 pushes
    /// the player against the player's own motion, and any other value only plays the sound.
    /// </summary>
    public int idmonster;
    /// <summary>
    /// Read by GroundDetector and passed to Manager.NambahBak1 when this enemy is stomped.
    /// </summary>
    public int Type;

	// Use this for initialization
	void Start () {
        // Random.Range with int bounds excludes the max, so this yields 0 or 1 with even odds. On
        // 0 the enemy moves right and its x scale is negated.
        int random = Random.Range(0, 2);
        if (random == 0)
        {
            speed = speed2;
            gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
        }
        else
        {
            speed = -speed2;
        }
	}

    /// <summary>
    /// Magnitude only; Start copies it into speed. For example, 1 gives a speed of +1 or -1, and
    /// later edits have no effect.
    /// </summary>
    public float speed2 = 1f;

    // Update is called once per frame
    void FixedUpdate () {
        // Vertical velocity is reset to zero every step, so the enemy only ever moves along x.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(1 * speed, 0);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.CompareTag("Balik"))
        {
            speed = -speed;
            // Negating the x scale keeps the sprite's facing in step with the sign of speed.
            gameObject.transform.localScale = new Vector2(-gameObject.transform.localScale.x, gameObject.transform.localScale.y);
        }
        if(col.CompareTag("Player")) {
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(3);
            if (idmonster == 0)
            {
                // The enemy's own velocity decides the push. Moving left sends the player left and
                // up by 150 each. Zero velocity, as when speed2 is 0, hurts nobody.
                if (gameObject.GetComponent<Rigidbody2D>().velocity.x < 0)
                {
                    col.gameObject.GetComponent<Control>().Hurt2();
                    // The player's velocity is zeroed before AddForce so the knockback is the same
                    // whatever the player was doing.
                    col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 150);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150);
                }
                else if (gameObject.GetComponent<Rigidbody2D>().velocity.x > 0)
                {
                    col.gameObject.GetComponent<Control>().Hurt2();
                    col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 150);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150);
                }
            }

            if (idmonster == 1)
            {
                // The player is pushed opposite to their own x velocity with 220. A standing
                // player is pushed to a random side.
                if (col.gameObject.GetComponent<Rigidbody2D>().velocity.x > 0)
                {
                    col.gameObject.GetComponent<Control>().Hurt2();
                    col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 220);
                }
                else if (col.gameObject.GetComponent<Rigidbody2D>().velocity.x < 0)
                {
                    col.gameObject.GetComponent<Control>().Hurt2();
                    col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 220);
                }
                else if (col.gameObject.GetComponent<Rigidbody2D>().velocity.x == 0)
                {
                    col.gameObject.GetComponent<Control>().Hurt2();
                    col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    int side = Random.Range(0, 2);
                    if(side == 0)
                    {
                        col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 220);
                    }
                    else
                    {
                        col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 220);
                    }
                }
            }


        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("Bola"))
        {
            // Stay rather than Enter lets a resting "Bola" count. Its centre must be strictly
            // higher than the enemy's centre.
            if(col.transform.position.y > transform.position.y)
            {
                Create();
                GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(1);
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Spawns kalah at the enemy's current position with no rotation.
    /// </summary>
    public void Create()
    {
        Instantiate(kalah, gameObject.transform.position, Quaternion.identity);
    }
}
