/*
 * Walks an enemy sideways in a random starting direction, reversing at "Balik" triggers. It also
 * keeps the shot cooldown and the health used by Kalajengking and GroundDetector. The wait
 * coroutine adds 1 to timer every 0.1 seconds. Update derives cooldown from timer, writes the
 * velocity and destroys the object once nyawa reaches 0. Hurt2 flashes the sprite red and then
 * removes one nyawa.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KalajengkingUtama : MonoBehaviour
{

    /// <summary>
    /// Ticks of 0.1 seconds since the last reset by Kalajengking or GroundDetector.
    /// </summary>
    public float timer = 0;
    public bool cooldown;
    float speed;
    public float speed2 = 1f;
    public int nyawa = 3;
    // Use this for initialization
    void Start()
    {
        int random = Random.Range(0, 2);
        if (random == 0)
        {
            speed = speed2;
        }
        else
        {
            speed = -speed2;
        }

        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        // Y is forced to 0 each frame, so movement is purely horizontal.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(1 * speed, 0);
        // After a reset to 0 it takes 25 ticks, about 2.5 seconds, before cooldown clears.
        if (timer >= 25)
        {
            cooldown = false;
        }
        else
        {
            cooldown = true;
        }

        if (nyawa <= 0)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator wait()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            timer++;
        }
    }
    public void Hurt2()
    {
        StartCoroutine(Hurt());
    }

    /// <summary>
    /// Three red-and-white flashes take about 0.5 seconds. nyawa drops only at the end, and
    /// overlapping calls each subtract once.
    /// </summary>
    IEnumerator Hurt()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 88, 88, 255);
        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 88, 88, 255);
        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 88, 88, 255);
        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;

        nyawa--;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Only speed is flipped here, and the scale is left unchanged.
        if (col.CompareTag("Balik"))
        {
            speed = -speed;


        }
    }
}
