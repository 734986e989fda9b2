/*
 * Moves this object's Rigidbody2D back and forth along x at speed count. A coroutine started in
 * Start lets it move for time seconds, then stops it for time2 seconds and reverses direction,
 * while Update sets the velocity only when not stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mover : MonoBehaviour
{

    private bool isLeft;
    private bool waits;

    public float time;
    public float time2;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        if(!waits)
        {

            // isLeft starts false, so the first leg moves toward negative x.
            if(!isLeft)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-count, gameObject.GetComponent<Rigidbody2D>().velocity.y);
            } else
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(count, gameObject.GetComponent<Rigidbody2D>().velocity.y);
            }
        }
    }

    public float count = 6;

    IEnumerator wait()
    {
        while(true)
        {
            yield return new WaitForSeconds(time);
            waits = true;
            // Update skips while waits is true, so horizontal speed is cleared here; y is kept so
            // vertical motion continues.
            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, this.gameObject.GetComponent<Rigidbody2D>().velocity.y);
        yield return new WaitForSeconds(time2);
        waits = false;
        isLeft = !isLeft;
        }
    }
}
