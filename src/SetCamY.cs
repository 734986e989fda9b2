using UnityEngine;

/// <summary>
/// Trigger that sets the camera's upper vertical limit when the player enters it.
/// </summary>
public class SetCamY : MonoBehaviour
{
    public CameraClamp cam;
    public float ymax;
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
            cam.ymax = ymax;
        }
    }
}
