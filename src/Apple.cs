using UnityEngine;

public class Apple : MonoBehaviour
{
    public GameObject skor;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Runs once per player touch; the object is destroyed at the end, so the score, sound and
    /// fruit count can only be granted once.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(2);
            Instantiate(skor, transform.position, Quaternion.identity);
            GameObject.Find("GameManager").GetComponent<Manager>().NambahBuah();
            Destroy(this.gameObject);
        }
    }    
}
