/*
 * Runs on a child of the player and reads the parent's Rigidbody2D and Control. While touching
 * "Pijakan" without rising, it clears isJump. While falling faster than 1.5 onto "Enemy",
 * "Kalajengking" or "Burung", it stomps: it plays sound 1, resets the player's velocity, bounces
 * the player and sets isJump. Enemy targets are destroyed and scored through Manager.NambahBak1.
 * The other two are only hurt, and they push the player left.
 */
using UnityEngine;

public class GroundDetector : MonoBehaviour {



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerStay2D(Collider2D thing)
    {
        if (thing.CompareTag("Pijakan"))
        {
            // Using <= 0 counts both standing and falling, so rising up through a platform does
            // not clear isJump.
            if (gameObject.GetComponentInParent<Rigidbody2D>().velocity.y <= 0)
            {
                gameObject.GetComponentInParent<Control>().isJump = false;
            }
        }
if(thing.CompareTag("Enemy"))
        {
            // Only a real downward fall counts. For example, y = -2 stomps, while y = -1 or a
            // standing contact does not.
            if(gameObject.GetComponentInParent<Rigidbody2D>().velocity.y < -1.5)
            {
                GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(1);
                if(thing.gameObject.GetComponent<Enemy>() != null)
                {
                    thing.gameObject.GetComponent<Enemy>().Create();
                }
                Destroy(thing.gameObject);
                // Velocity is zeroed before the upward force so the bounce height does not depend
                // on the fall speed.
                gameObject.GetComponentInParent<Rigidbody2D>().velocity = new Vector2(0, 0);
                gameObject.GetComponentInParent<Rigidbody2D>().AddForce(Vector2.up * 175);
            gameObject.GetComponentInParent<Control>().isJump = true;
                // Destroy takes effect at the end of the frame, so the Enemy component can still
                // be read here for its Type.
                if (thing.gameObject.GetComponent<Enemy>() != null)
                GameObject.Find("GameManager").GetComponent<Manager>().NambahBak1(thing.gameObject.GetComponent<Enemy>().Type);
            }
        }
        if (thing.CompareTag("Kalajengking"))
        {
            if (gameObject.GetComponentInParent<Rigidbody2D>().velocity.y < -1.5)
            {
                GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(1);
                if (thing.gameObject.GetComponent<Enemy>() != null)
                {
                    thing.gameObject.GetComponent<Enemy>().Create();
                }

                // Setting timer to 0 puts KalajengkingUtama back on cooldown until it counts up to
                // 25 again. Hurt2 costs it one nyawa after its flash.
                thing.GetComponent<KalajengkingUtama>().timer = 0;
                thing.GetComponent<KalajengkingUtama>().Hurt2();
                gameObject.GetComponentInParent<Rigidbody2D>().velocity = new Vector2(0, 0);
                // The push is always to the left, whichever side the player landed on.
                gameObject.GetComponentInParent<Rigidbody2D>().AddForce(Vector2.left * 300);
                gameObject.GetComponentInParent<Rigidbody2D>().AddForce(Vector2.up * 150);
                gameObject.GetComponentInParent<Control>().isJump = true;
            }
        }
        if (thing.CompareTag("Burung"))
        {
            if (gameObject.GetComponentInParent<Rigidbody2D>().velocity.y < -1.5)
            {
                GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(1);
                if (thing.gameObject.GetComponent<Enemy>() != null)
                {
                    thing.gameObject.GetComponent<Enemy>().Create();
                }

                
                // The Burung is hurt but not destroyed here. The player is pushed left with 200
                // and up with 150.
                thing.GetComponent<Burung>().Hurt2();
                gameObject.GetComponentInParent<Rigidbody2D>().velocity = new Vector2(0, 0);
                gameObject.GetComponentInParent<Rigidbody2D>().AddForce(Vector2.left * 200);
                gameObject.GetComponentInParent<Rigidbody2D>().AddForce(Vector2.up * 150);
                gameObject.GetComponentInParent<Control>().isJump = true;
            }
        }
    }
}
