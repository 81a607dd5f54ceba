using UnityEngine;

/// <summary>
/// Plays the UI and game sounds on its object's AudioSource at the sounds volume of the settings.
/// Named sounds are the clips of audioClipList with that name.
/// </summary>
public class NativeSoundsScript : GUISoundManagerScript {

    public void playSound(string sound)
    {
        // A name with no clip plays nothing.
        int i = System.Array.FindIndex(audioClipList, clip => clip.name == sound);
        if (i > -1)
            playSound(i, 1.0f);
    }

    public new void playSound(int sound, float volume)
    {
        playSound(audioClipList[sound], volume);
    }

    public void playSound(AudioClip sound, float volume)
    {
        GetComponent<AudioSource>().volume = Settings.Instance.sounds_vol / 100f;
        GetComponent<AudioSource>().PlayOneShot(sound, volume);
    }
}
