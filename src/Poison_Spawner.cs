/*
 * Drops a Posion prefab at a random point within 10 units of the player in x and y, then waits the
 * SpawnRate for the current Poison level, forever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Poison_Spawner : MonoBehaviour
{
    public List<SpawnerStats> spawnerStats;

    public GameObject Posion;
    Rigidbody2D PlayerRb;
    Tool_Spawner_script Tools;
    int Level = 1;



    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        // Level is synced before the coroutine starts, so its first wait already uses the current
        // Poison level rather than level 1.
        LevelUp();
        StartCoroutine(SpawnPosion());

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {

        LevelUp();
    }

    public IEnumerator SpawnPosion() // starts the tool
    {
        while (true)
        {

            // The point is drawn independently in x and y, so spawns fill a 20 by 20 square
            // centred on the player.
            Vector3 PosionPos  = new Vector3(Random.Range(PlayerRb.position.x - 10, PlayerRb.position.x + 10), Random.Range(PlayerRb.position.y - 10, PlayerRb.position.y + 10));
            Instantiate(Posion, PosionPos, Quaternion.identity);
            yield return new WaitForSeconds(spawnerStats[Level - 1].SpawnRate);



        }

    }


    public void LevelUp()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Poison")
            {
                Level = tools.Level;
            }
        }
    }
}
