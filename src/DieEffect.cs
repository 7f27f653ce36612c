/*
 * Waits about 0.2 seconds of frame time after StartEffect, then destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;

public class DieEffect : MonoBehaviour {

    public void StartEffect(){
        StartCoroutine(DestroyThis());
    }

    IEnumerator DestroyThis(){
        float timer = 0;

        while(timer < 0.2f){
            yield return null;
            timer += Time.deltaTime;
        }

        Destroy(gameObject);
    }
}
