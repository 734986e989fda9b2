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
    /// scene must be the name of a scene included in the build.
    /// </summary>
    public void Goto(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
