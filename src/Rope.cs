using UnityEngine;

/// <summary>
/// Attaches the player to the rope via the player's DistanceJoint2D.
/// </summary>
public class Rope : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            // Only catches a player who is not rising fast (vertical speed at most 1) and not
            // already on a rope.
            if (col.GetComponent<Rigidbody2D>().velocity.y <= 1 && col.gameObject.GetComponent<Control>().rope == false)
            {
                col.gameObject.GetComponent<Control>().rope = true;
                col.gameObject.GetComponent<DistanceJoint2D>().enabled = true;
                col.gameObject.GetComponent<DistanceJoint2D>().connectedBody = gameObject.GetComponent<Rigidbody2D>();
            }
        }
    }
}
