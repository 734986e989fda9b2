/*
 * Tracks hit points for an enemy. Touching the player calls the player's Fire. Hurt2 flashes the
 * sprite red three times and only then subtracts one from nyawa, and Update destroys the object
 * once nyawa reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Burung : MonoBehaviour
{
    public int nyawa = 3;
    public bool cooldown;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so with the default of 3, the object is removed in the frame after
        // the third hurt finishes.
        if(nyawa <=0 )
        {
            Destroy(this.gameObject);
        }
    }

    public void Hurt2()
    {
        StartCoroutine(Hurt());
    }
    IEnumerator Hurt()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 88, 88, 255);
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 88, 88, 255);
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 88, 88, 255);
        yield return new WaitForSeconds(.1f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        // The decrement comes after the flash, about 0.5 s after Hurt2 is called. Overlapping
        // calls each run their own coroutine, and each one subtracts a life.
        nyawa--;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            col.gameObject.GetComponent<Control>().Fire();
        }
    }
}
