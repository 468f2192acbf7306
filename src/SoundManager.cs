using UnityEngine;

/// <summary>
/// Plays the music and the sound effects by clip name, loaded from Resources. Music loops on one
/// AudioSource and changes only when another clip is asked for; effects play on a second one. Both
/// live on an object that is kept across scene loads.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;
    private AudioSource music;
    private AudioSource sfx;

    private static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("SoundManager");
                DontDestroyOnLoad(obj);
                instance = obj.AddComponent<SoundManager>();
                instance.music = obj.AddComponent<AudioSource>();
                instance.music.loop = true;
                instance.sfx = obj.AddComponent<AudioSource>();
            }
            return instance;
        }
    }

    public static void PlayMusic(string name)
    {
        AudioSource music = Instance.music;
        if (music.isPlaying && music.clip.name == name)
        {
            return;
        }
        music.clip = Resources.Load<AudioClip>(name);
        music.Play();
    }

    public static void PlaySfx(string name, float volume = 1)
    {
        Instance.sfx.PlayOneShot(Resources.Load<AudioClip>(name), volume);
    }

    public static void StopSfx()
    {
        Instance.sfx.Stop();
    }
}
