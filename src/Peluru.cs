/*
 * Straight shot: pushed left once at Start, turned each frame to face its velocity, exploding on
 * any solid collision and shoving the player aside when it passes through them.
 */
using UnityEngine;

public class Peluru : MonoBehaviour
{
    public GameObject ledakan;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(Vector2.left * 350f);
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 dir = gameObject.GetComponent<Rigidbody2D>().velocity;
        // Negating x makes leftward flight read as angle 0; a velocity of (-1, 1) gives atan2(1,
        // 1) = 45, drawn as a -45 degree rotation.
        float angle = Mathf.Atan2(dir.y, -dir.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(-angle, Vector3.forward);
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(12);
        Instantiate(ledakan, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            // The player is hurt, stopped and knocked 150 along the bullet's horizontal direction
            // plus 150 up; if the bullet's horizontal speed is exactly zero, nothing happens.
            if (gameObject.GetComponent<Rigidbody2D>().velocity.x < 0)
            {
                col.gameObject.GetComponent<Control>().Hurt2();
                col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 150f);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150f);
            }
            else if (gameObject.GetComponent<Rigidbody2D>().velocity.x > 0)
            {
                col.gameObject.GetComponent<Control>().Hurt2();
                col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 150f);
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150f);
            }
        }

    }

}
