using UnityEngine;

/// <summary>
/// Runs the Animator at a huge speed so its animation finishes almost instantly.
/// </summary>
public class Selfanimate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Animator>().speed = 10000f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
