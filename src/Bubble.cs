/*
 * Runs a timed life cycle for a floating bubble. On start it shows itself, turns its physics on
 * and gets a single push left or right. After 20 seconds it hides and freezes, and 2 seconds later
 * it clones itself at v2 and destroys the original.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bubble : MonoBehaviour
{
    public Vector2 v2;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        // Random.Range with int arguments excludes the upper bound, so side is 0 or 1 with even
        // odds.
        int side = Random.Range(0, 2);
        if(side==0)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.left * 70);
        }
        else
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * 70);
        }
        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(20);
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        StartCoroutine(wait2());
    }

    IEnumerator wait2()
    {
        yield return new WaitForSeconds(2);
        // The clone copies this object in its hidden, static state. Its own Start turns the
        // renderer, collider and dynamic body back on, so the cycle repeats.
        GameObject clone = Instantiate(gameObject, v2, Quaternion.identity);
        clone.name = "Gelembung";
        Destroy(gameObject);
    }
}
