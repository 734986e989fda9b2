/*
 * Moves a player who stands still inside this trigger to another area behind a fade to black.
 * OnTriggerStay2D starts exec whenever the player's velocity is exactly zero on both axes, and
 * sudah lets only the first run act. That run pauses the music, hides the UI, swaps the root
 * objects, fades in, repositions the player and the camera range, starts the level's music, fades
 * out, restores the UI and destroys this trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Up : MonoBehaviour {


    public Vector2 pos = new Vector2(104.68f, 0.41f);
    public float x = 107.49f;
    public float xmax = 133.58f;
    public GameObject black , Uis , akarTumbal , akar;
    public CameraClamp cam;
    bool sudah;


    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerStay2D(Collider2D col)
    {
       if(col.gameObject.CompareTag("Player"))
        {
            // Both checks use exact zero, so a player still sliding or settling does not start the
            // transition.
            if(col.gameObject.GetComponent<Rigidbody2D>().velocity.y == 0)
            {
                if(col.gameObject.GetComponent<Rigidbody2D>().velocity.x == 0)
                {
                    StartCoroutine(exec(col.gameObject));
                }
            }
            
        }
    }

    IEnumerator exec(GameObject player)
    {

        // Coroutines started on later frames, before this object is destroyed, find sudah set and
        // end at once.
        if (!sudah)
        {
            // The player sits on the Default sorting layer during the transition and goes back to
            // Player after the teleport.
            player.GetComponent<SpriteRenderer>().sortingLayerName = "Default";

            GameObject.Find("Sound").GetComponent<Sound>().Pause();
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(7);

            sudah = true;
            player.GetComponent<Control>().isjump2 = false;
            player.GetComponent<Control>().isRight= false;
            player.GetComponent<Control>().isLeft= false;
            Uis.SetActive(false);
            Destroy(akarTumbal);
            akar.SetActive(true);
            yield return new WaitForSeconds(1);
            black.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            // Fifty steps of 0.02 raise the alpha by 1.0 in total; each wait lasts at least one
            // frame, so the fade spans about 50 frames.
            for (int x = 0; x < 50; x++)
            {
                black.GetComponent<Image>().color += new Color(0, 0, 0, 0.02f);
                yield return new WaitForSeconds(0.001f);
            }

            cam.x = this.x;
            cam.xmax = xmax;
            player.transform.position = pos;

            player.GetComponent<SpriteRenderer>().sortingLayerName = "Player";

            // The first loaded scene among Main to Main7 picks clip 1 to 7; if none is loaded, the
            // music stays paused.
            if (SceneManager.GetSceneByName("Main").isLoaded)
            {
                GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(1);
            }
            else if (SceneManager.GetSceneByName("Main2").isLoaded)
            {
                GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(2);
            }
            else if (SceneManager.GetSceneByName("Main3").isLoaded)
            {
                GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(3);
            }
            else if (SceneManager.GetSceneByName("Main4").isLoaded)
            {
                GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(4);
            }
            else if (SceneManager.GetSceneByName("Main5").isLoaded)
            {
                GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(5);
            }
            else if (SceneManager.GetSceneByName("Main6").isLoaded)
            {
                GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(6);
            }
            else if (SceneManager.GetSceneByName("Main7").isLoaded)
            {
                GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(7);
            }

            for (int x = 0; x < 50; x++)
            {
                black.GetComponent<Image>().color -= new Color(0, 0, 0, 0.02f);
                yield return new WaitForSeconds(0.001f);
            }
            Uis.SetActive(true);
            black.SetActive(false);

            Destroy(gameObject);
        }

    }
}
