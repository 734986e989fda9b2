/*
 * Level-select locks: at Awake it reads the LevelN flags for N = 2 to 7 and removes the matching
 * lock in Kunci. The flags are created as 0 on the first run and set to 1 by Manager.SkorFinal.
 * Open clears every remaining lock at once.
 */
using UnityEngine;

public class SelectLevelManager : MonoBehaviour
{
    public GameObject[] Kunci;
 
    private void Awake()
    {
        // Kunci[N - 2] belongs to LevelN, so Level2 maps to Kunci[0] and Level7 to Kunci[5]; a key
        // just created as 0 leaves its lock in place.
        if (!PlayerPrefs.HasKey("Level2"))
        {
            PlayerPrefs.SetInt("Level2", 0);
        }
        else
        {
            if (PlayerPrefs.GetInt("Level2") == 1)
            {
                Destroy(Kunci[0]);
            }
        }
        if (!PlayerPrefs.HasKey("Level3"))
        {
            PlayerPrefs.SetInt("Level3", 0);
        }
        else
        {
            if (PlayerPrefs.GetInt("Level3") == 1)
            {
                Destroy(Kunci[1]);
            }
        }
        if (!PlayerPrefs.HasKey("Level4"))
        {
            PlayerPrefs.SetInt("Level4", 0);
        }
        else
        {
            if (PlayerPrefs.GetInt("Level4") == 1)
            {
                Destroy(Kunci[2]);
            }
        }
        if (!PlayerPrefs.HasKey("Level5"))
        {
            PlayerPrefs.SetInt("Level5", 0);
        }
        else
        {
            if (PlayerPrefs.GetInt("Level5") == 1)
            {
                Destroy(Kunci[3]);
            }
        }
        if (!PlayerPrefs.HasKey("Level6"))
        {
            PlayerPrefs.SetInt("Level6", 0);
        }
        else
        {
            if (PlayerPrefs.GetInt("Level6") == 1)
            {
                Destroy(Kunci[4]);
            }
        }
        if (!PlayerPrefs.HasKey("Level7"))
        {
            PlayerPrefs.SetInt("Level7", 0);
        }
        else
        {
            if (PlayerPrefs.GetInt("Level7") == 1)
            {
                Destroy(Kunci[5]);
            }
        }
    }

    
    void Update()
    {
    }

    public void Open()
    {
        // Only the locks on screen are removed; no PlayerPrefs key is written, so the next load of
        // this scene locks them again according to the saved flags.
        for (int i = 0; i < Kunci.Length; i++)
        {
            if(Kunci[i] != null)
            {
                Destroy(Kunci[i]);
            }
        }
    }
}
