/*
 * Counts down nyawa on each Player contact and destroys goDestr entries from last to first. At
 * zero it disables musuh's second BoxCollider2D and restarts the "Play" animation.
 */
using UnityEngine;

public class Gantungan : MonoBehaviour {

    public GameObject musuh;
    public int nyawa = 3;
    public GameObject[] goDestr = new GameObject[3];

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.CompareTag("Player"))
        {
            nyawa--;
            // With nyawa at 3, the hits give 2, 1 and 0, destroying index 2, then 1, then 0.
            // Further hits go negative and match no branch.
            if(nyawa == 2)
            {
                Destroy(goDestr[2]);
            }
            else if(nyawa == 1)
            {
                Destroy(goDestr[1]);
            }
            else if(nyawa == 0)
            {
                Destroy(goDestr[0]);
                BoxCollider2D [] colliders = musuh.GetComponents<BoxCollider2D>();
                // Index 1 means musuh needs at least two BoxCollider2D components, counted in
                // GetComponents order.
                colliders[1].enabled = false;
                gameObject.GetComponent<Animator>().Play("Play", -1, 0f);

            }
        }
    }
}
