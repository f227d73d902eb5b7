/*
 * Lets the player fly on the E key for a limited time, then enforces a cooldown. Update starts the
 * Fly and CoolDownWait coroutines together. Fly clears Player_Script.Flying after FlyTime, which
 * makes TakeDamage count again. CoolDownWait re-enables the key after Cooldown. The UI label moves
 * through On, Cooldown and Off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jetpack_Script : MonoBehaviour
{
    public List<ToolStats> toolStats;

    Tool_Spawner_script Tools;
    public UI_Jetpack Jetpack_ui;
    GameObject player;
    bool WaitForCoolDown;

    public int Level = 1;

    // Start is called before the first frame update
    void Start()
    {
        Jetpack_ui = GameObject.Find("Jetpack").GetComponent<UI_Jetpack>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        player = GameObject.Find("Player");

    }

    // Update is called once per frame
    void Update()
    {
        levelup();
        if (WaitForCoolDown == false)
        {
            if (Input.GetKey(KeyCode.E))
            {
                player.GetComponent<Player_Script>().Flying = true;


                Jetpack_ui.updateText("On");
                // Setting WaitForCoolDown at once stops a held E key from restarting the
                // coroutines every frame.
                WaitForCoolDown = true;
                    player.GetComponent<Animator>().SetBool("Flying", true);

                    StartCoroutine(Fly());
                    StartCoroutine(CoolDownWait());

            }
        }
         
    }
    public IEnumerator Fly()
    {
        yield return new WaitForSeconds(toolStats[Level - 1].FlyTime);
        player.GetComponent<Player_Script>().Flying = false;
        player.GetComponent<Animator>().SetBool("Flying", false);
        Jetpack_ui.updateText("Cooldown");


    }

    public IEnumerator CoolDownWait() // coold down for the jetpack
    {
        // Cooldown counts from the key press, not from landing. With FlyTime 3 and Cooldown 5, the
        // player stays grounded for 2 seconds before E works again.
        yield return new WaitForSeconds(toolStats[Level - 1].Cooldown);
        WaitForCoolDown = false;
        Jetpack_ui.updateText("Off");

    }

    public void levelup()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Jetpack")
            {
                Level = tools.Level;
            }
        }
    }

}
