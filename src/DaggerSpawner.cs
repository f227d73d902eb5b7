/*
 * Repeatedly spawns Dagger prefabs at the player, taking the count and interval from the
 * spawnerStats entry for the current Dagger level. Start caches the player's Rigidbody2D and the
 * tool list, then starts the SpawnDagger loop. FixedUpdate keeps Level in step with the Dagger
 * entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaggerSpawner : MonoBehaviour
{
    public List<SpawnerStats> spawnerStats;
    public GameObject Dagger;
    Rigidbody2D PlayerRb;
    Tool_Spawner_script Tools;

    int Level = 1;
    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        StartCoroutine(SpawnDagger());
    }

    private void FixedUpdate()
    {

        LevelUp();
    }
    public IEnumerator SpawnDagger() // spawns the tool
    {
        while (true)
        {
            // With more than one spawn per wave, each dagger is scattered within 1 unit of the
            // player in x and y. Otherwise a single dagger appears exactly at the player.
            if (spawnerStats[Level - 1].NumberOfSpawns > 1)
            {
                for(int i = 0; i < spawnerStats[Level - 1].NumberOfSpawns; i++)
                {

                    Vector3 DaggerPos = new Vector3(Random.Range(PlayerRb.position.x - 1, PlayerRb.position.x + 1), Random.Range(PlayerRb.position.y - 1, PlayerRb.position.y + 1));
                    Instantiate(Dagger, DaggerPos, Quaternion.identity);
                }
            }
            else
            {
                Instantiate(Dagger, PlayerRb.position, Quaternion.identity);
            }
            // The first wait is read inside Start, before any FixedUpdate, so it uses
            // spawnerStats[0]. Later waits read the level at the moment they begin.
            yield return new WaitForSeconds(spawnerStats[Level - 1].SpawnRate);

        }

    }

    public void LevelUp()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Dagger")
            {
                Level = tools.Level;
            }
        }
    }

   
}
