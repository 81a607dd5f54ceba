/*
 * Forwards sound requests to nativeSounds: by name, by index with a volume, by an entry of
 * audioClipList, or by a given clip.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {

    public NativeSoundsScript nativeSounds;
    public AudioClip[] audioClipList;

	// Use this for initialization
	void Start () {
	
	}

    public void playNativeSound(string sound)
    {
        nativeSounds.playSound(sound);
    }
    public void playNativeSound(int sound, float volume)
    {
        nativeSounds.playSound(sound, volume);
    }

    public void playSoundFromList(int sound, float volume)
    {
        // Negative or too-large indices are ignored without notice, so index 2 with two clips
        // plays nothing.
        if(sound > -1 && sound < audioClipList.Length)
            nativeSounds.playSound(audioClipList[sound], volume);
    }

    public void playCustomSound(AudioClip sound, float volume)
    {
        nativeSounds.playSound(sound, volume);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
