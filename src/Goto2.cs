/*
 * Shows one BG object at a time, with the kanan and kiri buttons moving the index count forward
 * and back. Start hides everything and then shows BG[0] and only kanan. Each step hides all BG,
 * shows BG[count] and sets button visibility. Goto loads a scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Goto2 : MonoBehaviour
{

    public GameObject[] BG;
    int count = 0;
    public GameObject kiri;
    public GameObject kanan;

    // Use this for initialization
    void Start()
    {
        // Everything is hidden first so only the selected page stays active.
        for (int i = 0; i < BG.Length; i++)
        {
            BG[i].SetActive(false);
            kiri.SetActive(false);
            kanan.SetActive(false);
        }
        if (count == 0)
        {
            kanan.SetActive(true);
            BG[count].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Goto(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    public void Kanan()
    {
        count++;
        // At count 13 to 14, the else branch shows BG[14] and hides kanan, so BG needs at least 15
        // entries.
        if (count < 14)
        {
            for (int i = 0; i < BG.Length; i++)
            {
                BG[i].SetActive(false);
            }
            BG[count].SetActive(true);
            kiri.SetActive(true);
            kanan.SetActive(true);
        }
        else
        {
            for (int i = 0; i < BG.Length; i++)
            {
                BG[i].SetActive(false);
            }
            BG[count].SetActive(true);
            kanan.SetActive(false);
        }
    }
    public void Kiri()
    {
        count--;
        // At count 1 to 0, the else branch shows BG[0] and hides kiri, so kiri is expected only
        // while count is above 0.
        if (count > 0)
        {
            for (int i = 0; i < BG.Length; i++)
            {
                BG[i].SetActive(false);
            }
            BG[count].SetActive(true);
            kiri.SetActive(true);
            kanan.SetActive(true);
        }
        else
        {
            for (int i = 0; i < BG.Length; i++)
            {
                BG[i].SetActive(false);
            }
            BG[count].SetActive(true);
            kiri.SetActive(false);
        }
    }

}
