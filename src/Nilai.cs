/*
 * Score pop-up: when created it adds 100 (nilais 0) or 200 (nilais 1) to the Manager's score,
 * other values adding nothing, then drifts up and removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Nilai : MonoBehaviour
{
    public int nilais;

    private void Start()
    {
        StartCoroutine(wait());
        if (nilais == 0)
        {
            GameObject.Find("GameManager").GetComponent<Manager>().NambahSkor(100);
        }
        else if (nilais == 1)
        {
            GameObject.Find("GameManager").GetComponent<Manager>().NambahSkor(200);
        }
    }

    private void Update()
    {

    }

    IEnumerator wait()
    {
        // Twelve steps of 0.04 lift it 0.48 units, then it stays half a second before being
        // destroyed.
        for (int x = 0; x < 12; x++)
        {
            this.gameObject.transform.position = new Vector2(this.transform.position.x,
           this.transform.position.y + 0.04f);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(.5f);
        Destroy(gameObject);
    }
}
