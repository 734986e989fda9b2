using UnityEngine;

/// <summary>
/// Forces the main camera to a 1024 by 600 aspect ratio.
/// </summary>
public class Screens : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Camera.main.aspect = 1024f / 600f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
