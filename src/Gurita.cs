using UnityEngine;

public class Gurita : MonoBehaviour {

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
            // Touching this has the same effect as a Fire with test off.
            col.GetComponent<Control>().Fire();
        }
    }
}
