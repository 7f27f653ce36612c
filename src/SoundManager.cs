/*
 * Exposes one global instance whose methods each play a fixed clip once through the AudioSource on
 * its own object; Awake must run before any call, since it stores the instance and fetches that
 * source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static SoundManager Instance;

    public AudioClip jump, hitLightning, hitObstacle, hitFire, hitFruit, pressButton;

    private AudioSource audioSource;

    void Awake(){
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void Jump(){ audioSource.PlayOneShot(jump); }
    public void HitLightning(){ audioSource.PlayOneShot(hitLightning); }
    public void HitObstacle(){ audioSource.PlayOneShot(hitObstacle); }
    public void HitFire(){ audioSource.PlayOneShot(hitFire); }
    public void HitFruit(){ audioSource.PlayOneShot(hitFruit); }
    public void PressButton(){ audioSource.PlayOneShot(pressButton); }
}
