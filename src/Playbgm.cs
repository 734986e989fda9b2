using UnityEngine;

/// <summary>
/// Plays a BGM track chosen per scene; in Awake so it starts before other Start calls.
/// </summary>
public class Playbgm : MonoBehaviour
{
    public int nomerke;

    private void Awake()
    {
        GameObject.Find("Sound").GetComponent<Sound>().PlayBGM(nomerke);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
