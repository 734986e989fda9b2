/*
 * Acts as a hazard. When the player enters its trigger, it plays a sound and starts the player's
 * hurt flash, which costs one life. It then zeroes the player's velocity and knocks them up and to
 * the left.
 */
using UnityEngine;

public class Capit : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(3);
            col.gameObject.GetComponent<Control>().Hurt2();
            col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 150);
            col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 150);
        }
    }
}
