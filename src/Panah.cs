using UnityEngine;

/// <summary>
/// Bobs vertically, reversing direction after 26 physics steps of 0.025 each, about 0.65 units per
/// sweep.
/// </summary>
public class Panah : MonoBehaviour
{
    int steps = 0;
    float delta = 0.025f;
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        transform.position = new Vector2(transform.position.x, transform.position.y + delta);
        steps++;
        if (steps >25)
        {
        steps = 0;
        delta = -delta;
        }
    }

}
