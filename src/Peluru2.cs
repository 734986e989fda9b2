/*
 * Lobbed shot: leftward and upward forces at Start give it a rising launch, and each frame the
 * sprite turns to follow its velocity. A solid hit plays sound 12, leaves an explosion and
 * destroys the shot.
 */
using UnityEngine;

public class Peluru2 : MonoBehaviour
{
    public GameObject ledakan;
    // Start is called before the first frame update
    void Start()
    {
        // Forces of 300 left and 100 up, applied together, set a launch direction of three parts
        // left to one part up.
        GetComponent<Rigidbody2D>().AddForce(Vector2.left * 300f);
        GetComponent<Rigidbody2D>().AddForce(Vector2.up * 100f);
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 dir = gameObject.GetComponent<Rigidbody2D>().velocity;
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
            // Knockback follows the shot's horizontal direction at that moment; a shot with no
            // horizontal speed passes through without hurting anyone.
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
