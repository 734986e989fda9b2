/*
 * When the player enters, it disables the player's GroundDetector child and deactivates the
 * player. It spawns downPlayer in the player's place with the same scale, names it "Terjerat" and
 * nearly freezes its own Animator.
 */
using UnityEngine;

public class Jaring : MonoBehaviour {

    public GameObject downPlayer;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            col.GetComponentInChildren<GroundDetector>().enabled = false;
            col.gameObject.SetActive(false);
            GameObject trapped = Instantiate(downPlayer, col.transform.position, Quaternion.identity);
            trapped.transform.localScale = col.transform.localScale;
            trapped.name = "Terjerat";
            // The inactive player is handed over by reference, since GameObject.Find does not
            // locate inactive objects.
            trapped.GetComponent<Terjerat>().player = col.gameObject;
            // A near-zero speed holds the animation almost still without disabling the Animator.
            gameObject.GetComponent<Animator>().speed = 0.00001f;
        }
    }
}
