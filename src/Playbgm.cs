using UnityEngine;

/// <summary>
/// Plays a BGM track chosen per scene; in Start, after a later scene's copy of Sound has gone in its Awake.
/// </summary>
public class Playbgm : MonoBehaviour
{
    public int nomerke;

    private void Start()
    {
        GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(nomerke);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
