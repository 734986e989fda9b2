/*
 * Runs one play stage: it picks background music from whichever Main scene is loaded, holds the
 * game behind a series of intro panels, and counts a clock down once per second. It also keeps the
 * score, fruit and two bacteria tallies that other scripts push in through its public methods.
 * Pausing is one flag, pauses, which Update turns into Time.timeScale every frame, so each panel
 * method pauses or resumes play just by setting it. A stage ends through AkhirBingit and then
 * repeated AkhirPilihan calls. These lead either to SkorFinal, which shows results and saves
 * unlock and high-score keys in PlayerPrefs, or to a fade-out into the LevelComplete scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{

    public GameObject black;
    public GameObject canvas;
    public GameObject pause;
    public GameObject gameOver;
    public GameObject final;
    public GameObject pesan;
    public GameObject awal;

    /// <summary>
    /// When true, Update holds Time.timeScale at 0.0001 rather than 0, so scaled-time waits such as
    /// the countdown slow to a crawl instead of halting outright.
    /// </summary>
    bool pauses;

    private int Skor;
    private int jmlBuah;
    private int Bakteri1;
    private int Bakteri2;
    public Text SkorText;
    public Text finaltext;
    public Text bakteri1;
    public Text bakteri2;
    public Text buah;
    public Text timer;

    /// <summary>
    /// Remaining time in seconds, lowered by one per tick in waitTime; the default 240 is shown as
    /// "04 : 00".
    /// </summary>
    public int timers = 240;

    /// <summary>
    /// Number of AwalPilihan calls so far, used as the index of the intro panel in AwalJml that is
    /// currently showing.
    /// </summary>
    int awalKe;
    /// <summary>
    /// Number of AkhirPilihan calls so far, indexing the end panels in AkhirJml the same way.
    /// </summary>
    int akhirKe;
    public GameObject[] AwalJml;
    public GameObject[] AkhirJml;
    /// <summary>
    /// Chooses what SkorFinal does after saving: false loads the Level scene, true hands over to
    /// the FilmStage6 cutscene.
    /// </summary>
    public bool spesial;
    /// <summary>
    /// When true, finishing the end panels skips SkorFinal and fades to LevelComplete instead,
    /// recording Highscore7 if Main7 is loaded.
    /// </summary>
    public bool spesial2;

   
    private void Awake()
    {
      
    }


    void Start()
    {

        // Only the first loaded scene among Main through Main7 picks the track; if none of them is
        // loaded, no BGM call is made here.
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


        // Pauses play and music and shows the intro first, so the countdown started below barely
        // advances until AwalPilihan releases it.
        Awalbingit();
        SkorText.text = Skor.ToString();
        int detik = timers;
        int menit = 0;
        // Splits timers into minutes and seconds by repeated subtraction; for 125 this gives menit
        // 2 and detik 5, shown as "02 : 05". waitTime repeats the same formatting on every tick.
        while(detik >= 60)
        {
            detik = detik - 60;
            menit += 1;
        }

        if (menit < 10)
        {
            timer.text = "0" + menit.ToString() + " : ";
        }
        else
        {
            timer.text = menit.ToString() + " : ";
        }
        
      
        if (detik < 10)
        {
            timer.text = timer.text + "0" + detik.ToString();
        }
        else
        {
            timer.text = timer.text + detik.ToString();
        }

        // Loops for the life of this object; no code in this class stops it.
        StartCoroutine(waitTime());
    }

    // Update is called once per frame
    void Update()
    {
        // A developer's shortcut to the results: editor and development builds only.
        if (Debug.isDebugBuild && Input.GetKeyUp(KeyCode.H))
        {
            SkorFinal();
        }

        // Applied every frame, so a change to pauses takes effect at the next Update, not at the
        // moment it is set.
        if (pauses == true)
        {
            Time.timeScale = 0.0001f;
        }
        else
        {
            Time.timeScale = 1f;
        }

    }

    /// <summary>
    /// Nilai pop-ups call this with 100 or 200. The score label updates at once, while the fruit
    /// and bacteria counts are only shown by SkorFinal.
    /// </summary>
    public void NambahSkor(int points)
    {
        Skor += points;
        SkorText.text = Skor.ToString();
    }

    public void NambahBuah()
    {
        jmlBuah += 1;
    }

    public void NambahBak1(int kind)
    {
        // kind 0 counts toward Bakteri1 and kind 1 toward Bakteri2; any other value is ignored.
        if (kind == 0)
        {
            Bakteri1 += 1;
        }else if (kind == 1)
        {
            Bakteri2 += 1;
        }
    }

    /// <summary>
    /// Hides canvas and shows the pause panel; Unpausebut reverses each of these steps.
    /// </summary>
    public void pausebut()
    {
        GameObject.Find("Sound").GetComponent<Sound>().Pause();
        pauses = true;
        canvas.SetActive(false);
        pause.SetActive(true);
    }

    public void Unpausebut()
    {
        GameObject.Find("Sound").GetComponent<Sound>().Unpause();
        pauses = false;
        canvas.SetActive(true);
        pause.SetActive(false);
    }

    public void ToMenu()
    {
        pauses = false;
        SceneManager.LoadScene("Menu");
    }

    public void Replay (string scene)
    {
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Reached from waitTime when the clock runs out; unlike the other end routes, it saves nothing
    /// and loads no scene.
    /// </summary>
    public void GameOver()
    {
        
        pauses = true;
        canvas.SetActive(false);
        gameOver.SetActive(true);
    }

    public void Awalbingit()
    {
        GameObject.Find("Sound").GetComponent<Sound>().Pause();
        pauses = true;
        canvas.SetActive(false);
        awal.SetActive(true);
    }

    /// <summary>
    /// Freezes play for the end sequence without showing a panel of its own; the caller, such as
    /// Peti, shows its message, and AkhirPilihan advances from there.
    /// </summary>
    public void AkhirBingit()
    {
        pauses = true;
        canvas.SetActive(false);
    }

    public void AwalPilihan()
    {
        // Each call advances one panel. With three intro panels, calls 1 and 2 hide panel 0 then 1
        // and show panel 1 then 2. Call 3 reaches awalKe 3, which resumes music and play and
        // closes the intro.
        awalKe += 1;
        if(awalKe >= AwalJml.Length)
        {
            GameObject.Find("Sound").GetComponent<Sound>().Unpause();
            pauses = false;
            canvas.SetActive(true);
            awal.SetActive(false);
        }
        else
        {
            AwalJml[awalKe - 1].SetActive(false);
            AwalJml[awalKe].SetActive(true);
        }
    }

    public void AkhirPilihan()
    {
        // Steps through AkhirJml the same way AwalPilihan steps through AwalJml; once past the
        // last panel, the stage ends by the route spesial2 picks.
        akhirKe += 1;
        if (akhirKe >= AkhirJml.Length)
        {
            
            if(spesial2 == false)
            {
                SkorFinal();
            }
            else
            {
                pauses = false;
                if (SceneManager.GetSceneByName("Main7").isLoaded)
                {
                    // The key is written when it is absent or the new score is strictly higher, so
                    // ties and lower scores leave it unchanged.
                    if (!PlayerPrefs.HasKey("Highscore7"))
                    {
                        PlayerPrefs.SetInt("Highscore7", Skor);
                    }
                    else
                    {
                        if (Skor > PlayerPrefs.GetInt("Highscore7"))
                        {
                            PlayerPrefs.SetInt("Highscore7", Skor);
                        }
                    }
                }
                // pauses was cleared above, so Update restores normal time and the fade runs at
                // full speed.
                StartCoroutine(exec());
            }
           
        }
        else
        {
            AkhirJml[akhirKe - 1].SetActive(false);
            AkhirJml[akhirKe].SetActive(true);
        }
    }

    public void SkorFinal()
    {
       
        // Keeps time near stopped while the results panel shows, which stretches the scaled wait
        // in waitMenu.
        pauses = true;
        canvas.SetActive(false);
        pesan.SetActive(false);
        final.SetActive(true);
        finaltext.text = Skor.ToString();
        buah.text = "x " + jmlBuah.ToString();
        bakteri1.text = "x " + Bakteri1.ToString();
        bakteri2.text = "x " + Bakteri2.ToString();
        // Finishing scene MainN sets LevelN+1 to 1, which SelectLevelManager reads to remove that
        // level's lock, and keeps the best score in HighscoreN. Only Main through Main6 are
        // matched here.
        if (SceneManager.GetSceneByName("Main").isLoaded)
        {
            PlayerPrefs.SetInt("Level2", 1);
            if (!PlayerPrefs.HasKey("Highscore1"))
            {
                PlayerPrefs.SetInt("Highscore1", Skor);
            }
            else
            {
                if (Skor > PlayerPrefs.GetInt("Highscore1"))
                {
                    PlayerPrefs.SetInt("Highscore1", Skor);
                }
            }
        }
        else if (SceneManager.GetSceneByName("Main2").isLoaded)
        {
            PlayerPrefs.SetInt("Level3", 1);
            if (!PlayerPrefs.HasKey("Highscore2"))
            {
                PlayerPrefs.SetInt("Highscore2", Skor);
            }
            else
            {
                if (Skor > PlayerPrefs.GetInt("Highscore2"))
                {
                    PlayerPrefs.SetInt("Highscore2", Skor);
                }
            }
        }else if (SceneManager.GetSceneByName("Main3").isLoaded)
        {
            PlayerPrefs.SetInt("Level4", 1);
            if (!PlayerPrefs.HasKey("Highscore3"))
            {
                PlayerPrefs.SetInt("Highscore3", Skor);
            }
            else
            {
                if (Skor > PlayerPrefs.GetInt("Highscore3"))
                {
                    PlayerPrefs.SetInt("Highscore3", Skor);
                }
            }
        }
        else if (SceneManager.GetSceneByName("Main4").isLoaded)
        {
            PlayerPrefs.SetInt("Level5", 1);
            if (!PlayerPrefs.HasKey("Highscore4"))
            {
                PlayerPrefs.SetInt("Highscore4", Skor);
            }
            else
            {
                if (Skor > PlayerPrefs.GetInt("Highscore4"))
                {
                    PlayerPrefs.SetInt("Highscore4", Skor);
                }
            }
        }
        else if (SceneManager.GetSceneByName("Main5").isLoaded)
        {
            PlayerPrefs.SetInt("Level6", 1);
            if (!PlayerPrefs.HasKey("Highscore5"))
            {
                PlayerPrefs.SetInt("Highscore5", Skor);
            }
            else
            {
                if (Skor > PlayerPrefs.GetInt("Highscore5"))
                {
                    PlayerPrefs.SetInt("Highscore5", Skor);
                }
            }
        }
        else if (SceneManager.GetSceneByName("Main6").isLoaded)
        {
            PlayerPrefs.SetInt("Level7", 1);
            if (!PlayerPrefs.HasKey("Highscore6"))
            {
                PlayerPrefs.SetInt("Highscore6", Skor);
            }
            else
            {
                if (Skor > PlayerPrefs.GetInt("Highscore6"))
                {
                    PlayerPrefs.SetInt("Highscore6", Skor);
                }
            }
        }

        if (spesial == false)
        {
            StartCoroutine(waitMenu());
        }
        else
        {
            // Expects an object named FilmStage6 in the scene whenever spesial is set.
            GameObject.Find("FilmStage6").GetComponent<FilmStage6>().Cutscene();
        }
    }

    /// <summary>
    /// Ticks once per scaled second, so pausing slows it by the same factor as everything else.
    /// Once timers drops below zero, the shown seconds are held at 00, the game-over sound plays
    /// and GameOver is called on the GameManager object.
    /// </summary>
    IEnumerator waitTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            timers -= 1;
            int detik = timers;
            int menit = 0;
            while (detik >= 60)
            {
                detik = detik - 60;
                menit += 1;
            }

            if (menit < 10)
            {
                timer.text = "0" + menit.ToString() + " : ";
            }
            else
            {
                timer.text = menit.ToString() + " : ";
            }
            if (detik < 10)
            {
                if (detik < 0)
                {
                    detik = 0;
                    GameObject.Find("Sound").GetComponent<Sound>().Stage1SfxPlay(9);
                    GameObject.Find("GameManager").GetComponent<Manager>().GameOver();
                }
                timer.text = timer.text + "0" + detik.ToString();
            }
            else
            {
                timer.text = timer.text + detik.ToString();
            }
        }
    }


    IEnumerator waitMenu()
    {
        // Scaled wait: with pauses set by SkorFinal it lasts about 0.0003 / 0.0001 = 3 real
        // seconds, which keeps the results on screen before the Level scene loads.
        yield return new WaitForSeconds(0.0003f);
        pauses = false;
        SceneManager.LoadScene("Level");
    }

    IEnumerator exec()
    {
        black.SetActive(true);
        canvas.SetActive(false);
        pesan.SetActive(false);
        // Fifty steps of 0.02 raise the black overlay's alpha by 1.0 in total, fading the screen
        // out before LevelComplete loads.
        for (int x = 0; x < 50; x++)
        {
            black.GetComponent<Image>().color += new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(0.001f);
        }
        SceneManager.LoadScene("LevelComplete");
    }
}
