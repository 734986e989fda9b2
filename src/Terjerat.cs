/*
 * Runs a struggle-out trap: each released A or D key, or each press relayed through rights or
 * Lefts, flips the facing and adds one to counter. At six counts it spawns the spawner prefab at
 * the origin, reactivates the player at this object's position and facing with its GroundDetector
 * disabled, and destroys JaringLaba and itself.
 */
using UnityEngine;

public class Terjerat : MonoBehaviour {

    int counter;

    public GameObject spawner;
    public GameObject player;

    bool isRight;
    bool isLeft;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {

        // Left is checked first, so a frame with both a left and a right input counts only once.
        if (Input.GetKeyUp(KeyCode.A) || isLeft)
        {
            isLeft = false;
            transform.localScale = new Vector3(-1, 1, 1);
            counter++;
        }
        else if(Input.GetKeyUp(KeyCode.D) || isRight)
        {
            isRight = false;
            transform.localScale = new Vector3(1, 1, 1);
            counter++;
        }

        if(counter >= 6)
        {
            Instantiate(spawner, new Vector2(0, 0), Quaternion.identity);

            player.SetActive(true);
            player.GetComponentInChildren<GroundDetector>().enabled = false;
            player.transform.position = gameObject.transform.position;
            player.transform.localScale = gameObject.transform.localScale;

            Destroy(GameObject.Find("JaringLaba"));
            Destroy(gameObject);

        }

	}

    public void rights()
    {
        isRight = true;
    }
    public void Lefts()
    {
        isLeft = true;
    }
    public void rights2()
    {
        isRight = false;
    }
    public void Lefts2()
    {
        isLeft = false;
    }


}
