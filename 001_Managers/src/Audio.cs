using UnityEngine;

/// <summary>
/// The game's sounds: clips of the AUDIO folder, each played once.
/// </summary>
public static class Audio
{
    static AudioSource _source;

    public static void PlayClip(string clipName)
    {
        AudioClip clip = Resourcer.GetAudio(clipName);
        if (clip == null)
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
