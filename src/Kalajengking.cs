/*
 * While the player stays in this trigger, fires peluru from this position whenever the parent
 * KalajengkingUtama is off cooldown. It then resets that parent's timer.
 */
using UnityEngine;

public class Kalajengking : MonoBehaviour {

    public GameObject peluru;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            if (!gameObject.GetComponentInParent<KalajengkingUtama>().cooldown)
            {
                GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(11);
                Instantiate(peluru, transform.position, Quaternion.identity);
                // Resetting timer turns cooldown back on in the parent's next Update, so the next
                // shot waits about 2.5 seconds.
                gameObject.GetComponentInParent<KalajengkingUtama>().timer = 0;
            }
        }
    }
}
