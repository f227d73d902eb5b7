/*
 * Fires bursts of Missiles prefabs from the player's position. StartSpawning first waits the
 * level's SpawnRate, then launches NumberOfSpawns missiles 0.1 seconds apart. Each cycle therefore
 * lasts SpawnRate plus 0.1 seconds per missile. Level follows the Missiles tool entry on every
 * physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Missiles_spawner : MonoBehaviour
{


    public List<SpawnerStats> spawnerStats;

    Tool_Spawner_script Tools;
    public GameObject Missiles;

    GameObject Player;
    int Level = 1;
    // Start is called before the first frame update
    void Start()
    {
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        Player = GameObject.Find("Player");
        StartCoroutine(StartSpawning());

    }

    private void FixedUpdate()
    {

        LevelUp();
    }
    public IEnumerator StartSpawning() // starts spawning missiles
    {

        while (true)
        {

            yield return new WaitForSeconds(spawnerStats[Level - 1].SpawnRate);

            // NumberOfSpawns is a float, so a value like 2.5 gives three missiles, for i = 0, 1
            // and 2.
            for (int i = 0; i < spawnerStats[Level - 1].NumberOfSpawns; i++)
            {

                // The spawn z is set to 0 regardless of the player's z.
                Vector3 Spawn = new Vector3(Player.transform.position.x, Player.transform.position.y, 0);
                Instantiate(Missiles, Spawn, Quaternion.identity);
                yield return new WaitForSeconds(0.1f);

            }
        }

    }

    public void LevelUp()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Missiles")
            {
                Level = tools.Level;
            }
        }
    }
}
