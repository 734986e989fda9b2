using UnityEngine;

public class Key : MonoBehaviour {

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
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(6);
            // The key is given before Destroy, and Destroy only removes it at the end of the
            // frame.
            col.gameObject.GetComponent<Control>().GetKey();
            Destroy(gameObject);
        }
    }
}
