/*
 * Spawns a Drone prefab one unit right of the player, then waits the SpawnRate of the current
 * Drone level before the next spawn, forever. Level is refreshed from the shared tool list on
 * every physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Drone_spawner : MonoBehaviour
{
    public GameObject Drone;
    Rigidbody2D PlayerRb;
    Tool_Spawner_script Tools;
    public List<SpawnerStats> spawnerStats;


    int Level = 1;
    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        StartCoroutine(SpawnDrone());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void FixedUpdate()
    {

        LevelUp();
    }


    public IEnumerator SpawnDrone() // spawns the tool
    {
        while (true)
        {
                Vector3 DronePos = new Vector3(PlayerRb.position.x + 1, PlayerRb.position.y);
                Instantiate(Drone, DronePos, Quaternion.identity);

            
            // SpawnRate is read when each wait begins, so an upgrade during a wait takes effect
            // from the following one.
            yield return new WaitForSeconds(spawnerStats[Level - 1].SpawnRate);



        }

    }
    public void LevelUp()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Drone")
            {
                Level = tools.Level;
            }
        }
    }
}
