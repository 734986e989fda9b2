/*
 * Water stepping stone: while the player stands on it, the ikan objects show and a counter rises
 * every 0.1 s. At 10 ticks, about one second on it, the stone is swapped for gantiPijakan under
 * GrupAir, or simply removed if terakhir is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PijakanAir : MonoBehaviour
{
    public GameObject[] ikan;
    public GameObject gantiPijakan;
    public bool pijak;
    public int timer;
    public bool terakhir;
    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (timer >= 10)
        {
            if (terakhir == false)
            {
                GameObject ganti = Instantiate(gantiPijakan, gameObject.transform.position, Quaternion.identity);
                ganti.transform.SetParent(GameObject.Find("GrupAir").transform);
                Destroy(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

   private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            
            for (int i = 0; i < ikan.Length; i++)
            {
                ikan[i].SetActive(true);
            }
            StartCoroutine(wait());
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            
            for (int i = 0; i < ikan.Length; i++)
            {
                ikan[i].SetActive(false);
            }
            // Stops the counting without resetting timer, so time on the stone adds up across
            // visits: 0.6 s now and 0.4 s later still reach 10.
            StopAllCoroutines();
        }
    }

    IEnumerator wait()
    {
        while (true)
        {
            yield return new WaitForSeconds(.1f);
            timer += 1;
        }
    }

}
