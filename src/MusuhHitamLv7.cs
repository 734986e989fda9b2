using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusuhHitamLv7 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(wait());
    }

    // Update is called once per frame
    void Update()
    {
        
    }


       private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            col.GetComponent<Control>().Fire();
        }
    }

    IEnumerator wait()
    {
        while (true)
        {
            // Each gap is a fresh random delay between 2 and 5 seconds.
            yield return new WaitForSeconds(Random.Range(2f, 5f));
            // Normalized time 0 restarts Attack2 even if it is already playing.
            this.gameObject.GetComponent<Animator>().Play("Attack2", -1, 0);
        }
    }
}
