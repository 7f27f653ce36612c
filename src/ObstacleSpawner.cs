/*
 * Once StartSpawnObstacles is called, a coroutine loops forever: it waits until spawnTime seconds
 * of frame time have passed, then copies a random entry of obstacles to the spawner's own position
 * and parents it to earthBackground. Each call starts another such loop.
 */
using UnityEngine;
using System.Collections;

public class ObstacleSpawner : MonoBehaviour {

    public Transform earthBackground;
    public GameObject[] obstacles;
    public float spawnTime;

    public void StartSpawnObstacles(){
        StartCoroutine(SpawnObstacles());
    }

    // Every spawnTime seconds, a random obstacle here on earthBackground.
    IEnumerator SpawnObstacles(){
        while(true){
            float timer = 0;

            while(timer < spawnTime){
                yield return null;
                timer += Time.deltaTime;
            }

            GameObject obstacle = Instantiate(obstacles[Random.Range(0, obstacles.Length)]);
            obstacle.transform.position = transform.position;
            obstacle.transform.parent = earthBackground;
        }
    }
}
