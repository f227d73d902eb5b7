/*
 * Spawns waves of the Ball prefab around the player's position. Start finds the object named
 * Player and starts StartSpawning. StartSpawning waits ten seconds and then launches the endless
 * EnemySpawn loop. Each wave places 100 instances in one frame and then waits Wait seconds before
 * the next wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Troll_script : MonoBehaviour
{
    public GameObject Ball;
    public float Wait;

    private Rigidbody2D PlayerRb;

    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        StartCoroutine(StartSpawning());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private IEnumerator StartSpawning() // starts the spawning of enemyies 
    {
        yield return new WaitForSeconds(10);
        StartCoroutine(EnemySpawn());
    }
    private IEnumerator EnemySpawn()
    {
        while (true)
        {
            float X = 0;
            float Y = 0;
            // The offsets keep spawns outside a band around the player: 20 to 25 units above or
            // below it, or 30 to 35 units to its right or left.
            for(int i = 0; i < 100; i++) // spawns enemies on the edge of player view
            {
                // Integer Random.Range excludes the maximum, so this picks one of four sides, 1 to
                // 4: above, below, right or left.
                int RandomNum = Random.Range(1, 5);
                switch (RandomNum)
                {

                    case 1:
                        X = Random.Range(PlayerRb.position.x + -25, PlayerRb.position.x + 25);
                        Y = Random.Range(PlayerRb.position.y + 20, PlayerRb.position.y + 25);
                        break;
                    case 2:
                        X = Random.Range(PlayerRb.position.x + -25, PlayerRb.position.x + 25);
                        Y = Random.Range(PlayerRb.position.y + -20, PlayerRb.position.y + -25);
                        break;
                    case 3:
                        X = Random.Range(PlayerRb.position.x + 30, PlayerRb.position.x + 35);
                        Y = Random.Range(PlayerRb.position.y + -20, PlayerRb.position.y + 20);
                        break;
                    case 4:
                        X = Random.Range(PlayerRb.position.x + -30, PlayerRb.position.x + -35);
                        Y = Random.Range(PlayerRb.position.y + -20, PlayerRb.position.y + 20);
                        break;
                }

                // Random.Range(X, X) returns X itself, so the side's point is used as is, with z
                // fixed at -1.
                Vector3 EnemyPos = new Vector3(Random.Range(X, X), Random.Range(Y, Y), -1f);

                Instantiate(Ball, EnemyPos, Quaternion.identity);
            }
            yield return new WaitForSeconds(Wait);
            
        }
    }
}
