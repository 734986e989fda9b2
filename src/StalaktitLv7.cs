/*
 * Destroys the object once it falls below y -6, and calls Fire on the Control of any Player-tagged
 * collider it touches.
 */
using UnityEngine;

public class StalaktitLv7 : MonoBehaviour {


    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y < -6)
        {
            Destroy(gameObject);
        }
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.CompareTag("Player"))
        {
            col.GetComponent<Control>().Fire();
        }
    }
}
