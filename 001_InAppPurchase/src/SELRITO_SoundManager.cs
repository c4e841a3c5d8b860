using UnityEngine;

/// <summary>
/// Plays the game's sounds by name. Sounds are not heard here; the sound manager keeps the name of the last one.
/// </summary>
public class SELRITO_SoundManager
{
    public enum SoundType
    {
        sfx,
        music
    }

    static SELRITO_SoundManager _instance;

    public static SELRITO_SoundManager Instance
    {
        // Created on first use, then kept for the rest of the program.
        get { return _instance ?? (_instance = new SELRITO_SoundManager()); }
    }

    public string lastPlayed { get; private set; }

    public void Play(string soundName, SoundType type)
    {
        // The name is stored before the clip loads, so lastPlayed holds it whatever the load
        // returns.
        lastPlayed = soundName;
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>(soundName), Vector3.zero);
    }
}
