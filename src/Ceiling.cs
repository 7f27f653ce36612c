/*
 * Puts the ceiling 0.45 units above half the main camera's view height.
 */
using UnityEngine;

public class Ceiling : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.position = new Vector3(transform.position.x, Camera.main.orthographicSize + 0.45f, transform.position.z);
	}
}
