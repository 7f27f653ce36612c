using UnityEngine;

public class DestroyObstacle : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Removes obstacles once they pass x = -7.2.
        if(transform.position.x < -7.2f){
            Destroy(gameObject);
        }
	}
}
