/*
 * Holds the audio source and clip lists assigned in the Inspector; it has no behaviour of its own.
 */
using UnityEngine;

public class _SoundManager : MonoBehaviour {
    public AudioSource _soundManager_Audio_source;
    public AudioClip[] menuSoundsList;
    public AudioClip[] gameplaySoundsList;
    public AudioClip[] Sfx_RadioCalls;
    public AudioClip[] Other_Sfx;

    // Use this for initialization
    void Start () {
	
	}

}
