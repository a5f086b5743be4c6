using UnityEngine;

/// <summary>
/// The game's sounds: clips of the AUDIO folder, each played once while sound effects are on.
/// Music is on unless the saved setting "music_active" is 0.
/// </summary>
public static class Audio
{
    static AudioSource _source;

    public static bool sfxActive = true;

    public static bool musicActive
    {
        get { return GamePrefs.GetInt("music_active", 1) == 1; }
        set { GamePrefs.SetInt("music_active", value ? 1 : 0); }
    }

    public static void PlayClip(string clipName)
    {
        AudioClip clip = Resourcer.GetAudio(clipName);
        if (clip == null || !sfxActive)
        {
            return;
        }
        if (_source == null)
        {
            _source = new GameObject("Audio").AddComponent<AudioSource>();
        }
        _source.PlayOneShot(clip);
    }

    public static void PlayClickOk()
    {
        PlayClip(ResConfig.AUDIO_OK);
    }
}
