/*
 * On contact with a Player-tagged collider, calls Control.Fire. When test is set, it calls Fire4
 * instead and spawns gosong at the player's position.
 */
using UnityEngine;

public class Fire : MonoBehaviour {

    /// <summary>
    /// Chooses between the Fire4 branch and the Fire branch.
    /// </summary>
    public bool test = false;
    public GameObject gosong;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            if (test == true)
            {
                col.GetComponent<Control>().Fire4();
                Instantiate(gosong, col.gameObject.transform.position, Quaternion.identity);
            }
            else{
                col.GetComponent<Control>().Fire();
            }
        }
    }
}
