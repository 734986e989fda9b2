using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent audio holder; only the first instance survives scene loads, later copies destroy
/// themselves.
/// </summary>
public class Sound : MonoBehaviour {

    public AudioClip[] BGMclip;
    public AudioSource BGMsrc;
    public AudioSource[] Stage1Sfx;

    public bool isMusic = true;
    public bool isSfx = true;

    float VolumeBgm = 1;
    float VolumeSfx = 1;

    /// <summary>
    /// Static, so it is shared across all instances and scene loads for the life of the process.
    /// </summary>
    static bool sudah;

    // In Awake, before any script's Start looks the Sound object up by name.
    void Awake () {

        if (!sudah)
        {
            sudah = true;

            isMusic = true;
            isSfx = true;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
           // Inactive at once, so that GameObject.Find no longer returns this copy.
           gameObject.SetActive(false);
           Destroy(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
		BGMsrc.volume = VolumeBgm;
		foreach (AudioSource sfx in Stage1Sfx) sfx.volume = VolumeSfx;
	}

    public void Stage1SfxPlay(int index)
    {
        Stage1Sfx[index].Play();
    }
    public void Stage1SfxStop(int index)
    {
        Stage1Sfx[index].Stop();
    }

    /// <summary>
    /// Toggles the music; Update hands VolumeBgm to BGMsrc, as MuteSfx's VolumeSfx to the effect sources.
    /// </summary>
    public void MuteBGM()
    {
        isMusic = !isMusic;
        if (isMusic)
        {
            VolumeBgm = 1;
        }
        else
        {
            VolumeBgm = 0;
        }
    }

    public void MuteSfx()
    {
        isSfx = !isSfx;
        if (isSfx)
        {
            VolumeSfx = 1;
        }
        else
        {
            VolumeSfx = 0;
        }
    }

    /// <summary>
    /// Swapping the clip on a playing source stops it, so Play is skipped only when it is still
    /// playing.
    /// </summary>
    public void PlayBGM(int index)
    {
        BGMsrc.clip = BGMclip[index];
        if(!BGMsrc.isPlaying)
        BGMsrc.Play();
    }

    public void Pause()
    {
        BGMsrc.Pause();
    }
    public void Unpause()
    {
        BGMsrc.UnPause();
    }
}
