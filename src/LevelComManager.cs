using UnityEngine;

public class LevelComManager : MonoBehaviour {

    public GameObject balon;

	// Use this for initialization
	void Start () {
        for (int i = 0; i < 50; i++)
        {
            // 50 balloons spawn at random points in x 4.88 to 14.05 and y -6.93 to -4.02.
            GameObject clone = Instantiate(balon, new Vector2(Random.Range(4.88f, 14.05f), Random.Range(-6.93f, -4.02f)), Quaternion.identity);
            // The int Range excludes the max, so orders are -1000 to -7, always behind anything
            // sorted at -6 or higher.
            clone.GetComponent<SpriteRenderer>().sortingOrder = Random.Range(-1000, -6);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
