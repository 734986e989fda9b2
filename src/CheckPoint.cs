/*
 * Records a respawn point when the player enters its trigger. It passes its own position and the
 * spesial flag to Control.setCheck, freezes camera scrolling if spesial2 is set, then destroys
 * itself so it fires once.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public bool spesial;
    public bool spesial2;
    private void Start()
    {

    }

    private void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            if(spesial2==true)
            {
                GameObject.Find("Main Camera").GetComponent<CameraClamp>().stopCam = true;
            }    
            col.gameObject.GetComponent<Control>().setCheck(gameObject.transform.position, spesial);
            Destroy(gameObject);
        }
    }
}
