/*
 * Follows the player on x with a camera that never scrolls back, pinned to y 0.
 */
using UnityEngine;

public class cameraclamp2 : MonoBehaviour {

    public GameObject player;
    public Vector3 offset;
    public Vector3 v3;
    public float y, x;
    public float ymax = 4.81f;
    public float xmax = 88.5f;
    public float test;
    public bool stopCam;
    public float nilai;

    // Use this for initialization
    void Start()
    {
        offset.z = transform.position.z - player.transform.position.z;
        x = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // x ratchets up to the player's furthest x until it reaches xmax or stopCam is set; the
        // clamp then keeps the camera between x and xmax.
        if (player.transform.position.x > x && x < xmax && stopCam == false)
            x = player.transform.position.x;

        v3.x = Mathf.Clamp(player.transform.position.x, x, xmax);
        v3.y = Mathf.Clamp(player.transform.position.y, 0, 0);
        v3.z = offset.z;

        transform.position = v3;
    }

    void FixedUpdate()
    {

    }
}
