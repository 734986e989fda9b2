/*
 * Spinning hazard: touching it plays sound 3, hurts the player and throws them back the way they
 * came, 220 sideways and 150 up.
 */
using UnityEngine;

public class Putaran : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(3);
            // The player's velocity is read before it is zeroed, so a player moving right is
            // pushed left and one moving left is pushed right.
            if (col.gameObject.GetComponent<Rigidbody2D>().velocity.x > 0)
            {
                col.gameObject.GetComponent<Control>().Hurt2();
                // Zeroing first makes the knockback the same whatever speed the player had.
                col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 220f);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150f);
            }
            else if (col.gameObject.GetComponent<Rigidbody2D>().velocity.x < 0)
            {
                col.gameObject.GetComponent<Control>().Hurt2();
                col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 220f);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150f);
            }
            else if (col.gameObject.GetComponent<Rigidbody2D>().velocity.x == 0)
            {
                col.gameObject.GetComponent<Control>().Hurt2();
                col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                int side = Random.Range(0, 2);
                if (side == 0)
                {
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 220f);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150f);
                }
                else
                {
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 220f);
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150f);
                }
            }
        }

    }
}
