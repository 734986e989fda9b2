using UnityEngine;

/// <summary>
/// Exit button handler.
/// </summary>
public class Quit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Quits()
    {
        Application.Quit();
    }
}
