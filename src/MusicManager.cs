/*
 * Holds the AudioSource on its own object as the global music player; each DecreaseVolume call
 * halves its volume, e.g. 1 to 0.5.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    public static MusicManager Instance;

    private AudioSource music;

    void Awake(){
        Instance = this;
        music = GetComponent<AudioSource>();
    }

    public void DecreaseVolume(){
        music.volume /= 2;
    }
}
