using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen jump button; press and release are forwarded to the player's Control.
/// </summary>
public class StickJump : MonoBehaviour , IPointerDownHandler , IPointerUpHandler {

    public GameObject player;
    bool sudah;

	// Use this for initialization
	void Start () {
      

    }
	
	// Update is called once per frame
	void Update () {	
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        player.GetComponent<Control>().jumps();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Release is sent separately so Control can end the jump on lift.
        player.GetComponent<Control>().jumps2();
    }
   
}
