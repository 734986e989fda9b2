/*
 * Pushes the rigidbody left each frame, and once its leftward speed passes 1 sets it to exactly 3
 * leftward while keeping the vertical speed; destroys the object below y -6.
 */
using UnityEngine;

public class TupaiBolaLv7 : MonoBehaviour {


    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 500 * Time.deltaTime);

        if (gameObject.GetComponent<Rigidbody2D>().velocity.x < -1)
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-3, gameObject.GetComponent<Rigidbody2D>().velocity.y);
        }

        if (transform.position.y < -6)
        {
            Destroy(gameObject);
        }
	}
}
