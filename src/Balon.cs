using UnityEngine;

public class Balon : MonoBehaviour
{
    public Sprite[] balonSpr;
    float y;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = balonSpr[Random.Range(0, balonSpr.Length)];
        y = Random.Range(1f, 3f);
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is rewritten every frame, so gravity and collisions never change the climb
        // speed.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, y);
        // Once above 5.2 it wraps back to -5 with a new sprite and speed, so balloons recycle
        // without being destroyed.
        if(transform.position.y > 5.2f)
        {
            gameObject.transform.position = new Vector2(transform.position.x, -5);
            gameObject.GetComponent<SpriteRenderer>().sprite = balonSpr[Random.Range(0, balonSpr.Length)];
            y = Random.Range(1f, 3f);
        }
    }
}
