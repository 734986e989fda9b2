using UnityEngine;
using UnityEngine.SceneManagement;

public class GoTo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// temp must be a scene name included in the build.
    /// </summary>
    public void Goto(string temp)
    {
        SceneManager.LoadScene(temp);
    }
}
