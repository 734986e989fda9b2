using UnityEngine;

/// <summary>
/// Bobs vertically, reversing direction after 26 physics steps of 0.025 each, about 0.65 units per
/// sweep.
/// </summary>
public class Panah : MonoBehaviour
{
    int s = 0;
    float t = 0.025f;
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        transform.position = new Vector2(transform.position.x, transform.position.y + t);
        s++;
        if (s >25)
        {
        s = 0;
        t = -t;
        }
    }

}
