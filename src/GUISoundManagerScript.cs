/*
 * Plays one of an inspector-set list of clips, picked by index and volume, through the AudioSource
 * fetched from this object in Start.
 */
using UnityEngine;

public class GUISoundManagerScript : MonoBehaviour {

    public AudioClip[] audioClipList;
    private AudioSource audioSource;
    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void playSound(int sound, float volume)
    {
        audioSource.PlayOneShot(audioClipList[sound], volume);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
