using UnityEngine;

public class Bola : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A ball that falls below -5.18 is put back at its fixed start point.
        if(gameObject.transform.position.y <= -5.18f)
        {
            gameObject.transform.position = new Vector2(287.74f, 9.75f);
            // Rotation is frozen while velocity is zeroed, then released so the ball can roll
            // freely again.
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        }
    }
}
