using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds background clips for the start screen; no playback logic here.
/// </summary>
public class Sound2 : MonoBehaviour {

    public AudioClip[] BGM;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
