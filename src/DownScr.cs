/*
 * Lets the player drop through a spot into another area. When the player stands still inside the
 * trigger near its centre, it plays a sound, spawns downPlayer in the player's place with the same
 * facing, and hides the player. exec then pauses the music, fades to black, sets new camera
 * bounds, moves and reactivates the player, starts the background track for whichever MainN scene
 * is loaded, fades back in and removes this trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DownScr : MonoBehaviour
{
    public GameObject downPlayer;
    public GameObject black;
    public CameraClamp cam;
    public bool downs;
    public float x = 150;
    public float xmax = 196.26f;
    public Vector2 pos = new Vector2(145.734f, -0.777f);
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            // The player's x must lie strictly within 0.2 of this object's x. With the trigger at
            // 10, 9.81 passes but 9.8 fails.
            if(col.gameObject.transform.position.x > gameObject.transform.position.x-0.2f)
            {
                if(col.gameObject.transform.position.x < gameObject.transform.position.x+0.2f)
                {
                    // Both velocity components must be exactly zero, so any leftover drift blocks
                    // the drop.
                    if(col.gameObject.GetComponent<Rigidbody2D>().velocity.y == 0)
                    {
                        if(col.gameObject.GetComponent<Rigidbody2D>().velocity.x == 0)
                        {
                            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(4);
                            GameObject dropping = Instantiate(downPlayer, col.transform.position, Quaternion.identity);
                            dropping.transform.localScale = col.transform.localScale;
                            // Deactivating the player stops its trigger contact, so the drop
                            // starts once and exec carries the player reference.
                            col.gameObject.SetActive(false);
                            StartCoroutine(exec(col.gameObject));                      
                        }    
                    }    
                }    
            }    
        }    
    }
    
    /// <summary>
    /// The player stays inactive through the 0.5 s wait and the fade-out. It is moved and shown
    /// again while the screen is fully black.
    /// </summary>
    IEnumerator exec(GameObject player)
    {
        GameObject.Find("Sound").GetComponent<Sound>().Pause();
        yield return new WaitForSeconds(0.5f);
        black.SetActive(true);
        for (int x = 0; x < 50; x++)
        {
            black.GetComponent<Image>().color += new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(0.001f);
        }
        // Overwrites the camera's scroll range with this area's bounds, a left bound of 150 and a
        // right limit of 196.26 by default.
        cam.x = this.x;
        cam.xmax = xmax;
        player.transform.position = pos;
        player.SetActive(true);
        // Scenes are checked in order and the first loaded one picks the track: Main through Main7
        // map to BGM 8 through 14. If none is loaded, no track starts.
        if(SceneManager.GetSceneByName("Main").isLoaded)
        {
            GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(8);
        }
        else if(SceneManager.GetSceneByName("Main2").isLoaded)
        {
            GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(9);
        }
        else if(SceneManager.GetSceneByName("Main3").isLoaded)
        {
            GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(10);
        }
        else if(SceneManager.GetSceneByName("Main4").isLoaded)
        {
            GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(11);
        }
        else if(SceneManager.GetSceneByName("Main5").isLoaded)
        {
            GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(12);
        }
        else if(SceneManager.GetSceneByName("Main6").isLoaded)
        {
            GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(13);
        }
        else if(SceneManager.GetSceneByName("Main7").isLoaded)
        {
            GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(14);
        }
        for (int x = 0; x < 50; x++)
        {
            black.GetComponent<Image>().color -= new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(0.001f);
        }
        black.SetActive(false);
        // The trigger destroys itself only after the fade-in finishes, so this coroutine runs to
        // the end.
        Destroy(this.gameObject);
    }
}
