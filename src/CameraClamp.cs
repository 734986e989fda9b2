/*
 * Moves the camera to follow the player two units ahead. x is a left bound raised to the player's
 * position as they move right, up to xmax, unless stopCam is set. Height follows the player
 * clamped to the range 0 to ymax.
 */
using UnityEngine;

public class CameraClamp : MonoBehaviour
{
    public GameObject player;
    public float ymax = 4.81f;
    public float xmax = 88.5f;
    public Vector3 offset;
    public Vector3 v3;
    public float y;
    public float x;
    public float test;
    public bool stopCam;
    public float nilai;
    // Start is called before the first frame update
    void Start()
    {
        offset.z = transform.position.z - player.transform.position.z;
        x = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (player.transform.position.x > x && x < xmax && stopCam==false)
            x = player.transform.position.x;
        // x is the clamp minimum, so the camera cannot scroll back left of the furthest point
        // reached.
        v3.x = Mathf.Clamp((player.transform.position.x+2), x, xmax);
        v3.y = Mathf.Clamp((player.transform.position.y), 0, ymax);
        v3.z = offset.z;
        transform.position = v3;
    }
    void FixedUpdate()
    {
       
    }
}
