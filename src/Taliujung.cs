/*
 * Each frame, snaps a z rotation that has gone just past 45 or -45 degrees back to that limit.
 */
using UnityEngine;

public class Taliujung : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

    // Update is called once per frame
    void Update () {
        if(transform.rotation.eulerAngles.z > 0+45)
        {
            if(transform.rotation.eulerAngles.z<0+50f)
            {
                transform.eulerAngles = new Vector3(0, 0, 45);
                return;
            }
        }

        // Unity reports z between 0 and 360, so -47 degrees reads as 313, which falls inside 310
        // to 315 and is set back to -45.
        if (transform.rotation.eulerAngles.z < 360 - 45)
        {
            if (transform.rotation.eulerAngles.z > 360 - 50f)
            {
                transform.eulerAngles = new Vector3(0, 0, -45);
            }
        }
    }
}
