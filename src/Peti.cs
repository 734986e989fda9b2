/*
 * Chest that ends the stage: on the player's touch, music pauses, the sprite swaps to buka and the
 * player's movement flags are cleared. The chest then shows its own message panel and hides
 * button.
 */
using UnityEngine;

public class Peti : MonoBehaviour
{
    public Sprite buka;
    public GameObject pesan;
    public GameObject button;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            GameObject.Find("Sound").GetComponent<Sound>().Pause();
            GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(8);
            col.gameObject.GetComponent<Control>().isjump2 = false;
            col.gameObject.GetComponent<Control>().isRight = false;
            col.gameObject.GetComponent<Control>().isLeft = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = buka;
            // Freezes play and hides the Manager canvas; the end panels then advance through
            // AkhirPilihan.
            GameObject.Find("GameManager").GetComponent<Manager>().AkhirBingit();
            pesan.SetActive(true);
            button.SetActive(false);
        }
    }
}
