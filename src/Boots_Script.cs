/*
 * Sets the player's BonusSpeed from the Boots entry in the shared tool list on every physics step.
 * Levelup copies the Boots level into Level, which then indexes toolStats, so level 1 uses
 * toolStats[0].
 */
using System.Collections.Generic;
using UnityEngine;

public class Boots_Script : MonoBehaviour
{
    public List<ToolStats> toolStats;

    public GameObject player;
    public int Level = 1;
    Tool_Spawner_script Tools;

    void Start()
    {
        player = GameObject.Find("Player");
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
    }


    void FixedUpdate()
    {
        Levelup();
        player.GetComponent<PlayerMovement>().BonusSpeed = toolStats[Level - 1].MoveSpeed;
    }


    public void Levelup()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Boots")
            {
                Level = tools.Level;
                
            }

        }
    }
}
