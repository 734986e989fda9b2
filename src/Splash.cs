using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named by temp after times seconds.
/// </summary>
public class Splash : MonoBehaviour {

    public float times;
    public string temp;

    // Use this for initialization
    void Start () {
        StartCoroutine(wait());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator wait()
    {
        yield return new WaitForSeconds(times);
        // An empty or unknown scene name makes LoadScene fail at runtime.
        SceneManager.LoadScene(temp);
    }
}
