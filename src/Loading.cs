/*
 * Grows this Image's fillAmount by 2% each physics step and loads "Menu" once it reaches 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    void FixedUpdate()
    {
        // The growth is multiplicative, so fillAmount must start above 0. From 0.1 it takes about
        // 117 steps.
        gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount *= 1.02f;
        if(gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount >= 1)
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
