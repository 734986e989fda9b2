using UnityEngine;

public class Judul : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The Animator can be left disabled in the scene and still starts when the object starts.
		GetComponent<Animator>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
