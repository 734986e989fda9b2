/*
 * Turns presses on an on-screen button into steering: pointer down starts movement on the player's
 * Control and, when an object named Terjerat exists, on its Terjerat too, while pointer up calls
 * only the Control's matching release method.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StickLeftRight : MonoBehaviour , IPointerDownHandler , IPointerUpHandler {

    public GameObject player;
    /// <summary>
    /// Chooses the direction: true uses the Lefts methods, false the rights methods.
    /// </summary>
    public bool left;

    // Use this for initialization
    void Start () {


    }
	
	// Update is called once per frame
	void Update () {	
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if(!left)
        {
            player.GetComponent<Control>().rights();
            GameObject trap = GameObject.Find("Terjerat");
            if(trap != null)
                trap.GetComponent<Terjerat>().rights();
        }
        else if(left)
        {
            player.GetComponent<Control>().Lefts();
            GameObject trap = GameObject.Find("Terjerat");
            if (trap != null)
                trap.GetComponent<Terjerat>().Lefts();
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!left)
        {
            player.GetComponent<Control>().rights2();
        }
        else if (left)
        {
            player.GetComponent<Control>().Lefts2();
        }
    }
}
