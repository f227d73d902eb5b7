/*
 * Spawns a Fire_Ball prefab one unit right of the player, then waits the SpawnRate for the current
 * Fire Ball level, forever. Here Level is synced from the tool list in Update rather than in
 * FixedUpdate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fire_Ball_Spawner : MonoBehaviour
{
    public List<SpawnerStats> spawnerStats;
    public GameObject Fire_Ball;
    Rigidbody2D PlayerRb;
    Tool_Spawner_script Tools;



    int Level = 1;
    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        StartCoroutine(SpawnFireBall());
    }

    // Update is called once per frame
    void Update()
    {
        LevelUp();
    }

    public IEnumerator SpawnFireBall() // spawns the tool
    {
        while (true)
        {
                Vector3 FireBallPos = new Vector3(PlayerRb.position.x + 1 , PlayerRb.position.y);
                Instantiate(Fire_Ball, FireBallPos, Quaternion.identity);

            
            // The first wait is read inside Start, before any Update runs, so it always uses
            // spawnerStats[0].
            yield return new WaitForSeconds(spawnerStats[Level - 1].SpawnRate);



        }

    }
    public void LevelUp()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Fire Ball")
            {
                Level = tools.Level;
            }
        }
    }
}
