/*
 * When the player enters this trigger, plays effect 3 on the Sound object and, if the parent
 * rigidbody is moving sideways, calls Hurt2, zeroes the player's velocity and knocks it upward and
 * in the direction of travel.
 */
using UnityEngine;

public class TupaiBolaLv72 : MonoBehaviour {
    

    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.CompareTag("Player"))
        {
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(3);

            // A parent x velocity of exactly zero matches neither branch, so the sound plays with
            // no hit and no knockback.
            if (gameObject.GetComponentInParent<Rigidbody2D>().velocity.x < 0)
            {
                col.gameObject.GetComponent<Control>().Hurt2();

                col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 150);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150);

            }
            else if(gameObject.GetComponentInParent<Rigidbody2D>().velocity.x > 0)
            {
                col.gameObject.GetComponent<Control>().Hurt2();

                col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 150);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150);

            }

        }
    }
}
