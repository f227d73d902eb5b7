/*
 * Every frame, shows the current Wave read from the EnemySpawner on the object named Spawner. It
 * also shows a minutes:seconds clock that a coroutine advances each second. WaitForSeconds runs on
 * scaled time, so the clock stops while timeScale is 0.
 */
using TMPro;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Text : MonoBehaviour
{
    public TextMeshProUGUI Time;
    public TextMeshProUGUI Wave;
    public GameObject Spawner;

    private int Minute;
    private int Second;

    void Start()
    {
        StartCoroutine(Timer());
        Spawner = GameObject.Find("Spawner");
    }

    void Update()
    {
        Wave.text = ("Wave " + Spawner.GetComponent<EnemySpawner>().Wave.ToString());
    }
    IEnumerator Timer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            Second += 1;
            // Second rolls over at 60 and carries one into Minute.
            if (Second == 60)
            {
                Second = 0;
                Minute += 1;
            }
            // Seconds 0 to 9 get a leading zero, so 65 seconds shows as 1:05 rather than 1:5.
            if(Second == 0 || Second == 1 || Second == 2 || Second == 3 || Second == 4 || Second == 5 || Second == 6 || Second == 7 || Second == 8 || Second == 9)
            {
                Time.text = (Minute.ToString() + ":" + "0" + Second.ToString());
            }
            else
            {
                Time.text = (Minute.ToString() + ":" + Second.ToString());
            }
            
        }

    }
}
