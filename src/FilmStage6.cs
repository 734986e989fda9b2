/*
 * Plays a fade-to-black cutscene and then loads the "Level" scene; Cutscene starts it as a
 * coroutine. Each fade changes a black Image's alpha by 0.02 over 50 steps. While the screen is
 * black, the player and UI are hidden, CameraClamp is disabled, the camera jumps to a fixed
 * position, and obj is shown. The screen then fades back in, fades to black again and loads the
 * scene. The waits are tiny, so each step takes about one frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class FilmStage6 : MonoBehaviour {

    public GameObject player;
    public GameObject cam;
    public GameObject black;
    public GameObject ui;
    public GameObject obj;
    public GameObject skorfinal;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Cutscene()
    {
        StartCoroutine(exec());
    }

    IEnumerator exec()
    {
        yield return new WaitForSeconds(0.0003f);

        skorfinal.SetActive(false);
        black.SetActive(true);
        // 50 steps of 0.02 add 1.0 alpha, taking black from 0 to fully opaque if it starts
        // transparent.
        for (int x = 0; x < 50; x++)
        {
            black.GetComponent<Image>().color += new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(0.0000001f);
        }
        
        player.SetActive(false);
        // CameraClamp is turned off before the camera is placed at the fixed position.
        cam.GetComponent<CameraClamp>().enabled = false;
        ui.SetActive(false);
        cam.transform.position = new Vector3(110.54f, 0, -10);
        obj.SetActive(true);
        yield return new WaitForSeconds(0.00005f);

        for (int x = 0; x < 50; x++)
        {
            // The same 50 steps subtract the alpha back to 0, after which black is deactivated.
            black.GetComponent<Image>().color -= new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(0.0000001f);
        }
        black.SetActive(false);

        yield return new WaitForSeconds(0.00075f);
        
        Debug.Log("asd");
        black.SetActive(true);
        for (int x = 0; x < 50; x++)
        {
            black.GetComponent<Image>().color += new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(0.0000001f);
        }

        yield return new WaitForSeconds(0.0003f);

        // "Level" must be a scene in the build.
        SceneManager.LoadScene("Level");
    }
}
