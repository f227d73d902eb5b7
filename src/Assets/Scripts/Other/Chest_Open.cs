/*
 * A chest pickup. When the player touches it, it offers up to three random tools below level 8
 * through the UI_Chest panel, pauses the game by setting timeScale to 0, and destroys itself. If
 * every tool is at level 8, nothing is offered and the chest simply disappears.
 */
using System.Collections.Generic;
using UnityEngine;

public class Chest_Open : MonoBehaviour
{
    public Tool_Spawner_script Tools;
    public GameObject uI_Chest;

    // Start is called before the first frame update
    void Start()
    {
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        uI_Chest = GameObject.Find("Open_Chest");
    }
    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            if (Roll().Count != 0)
            {
                uI_Chest.GetComponent<UI_Chest>().buttoms.SetActive(true);
                // Roll is called a second time here, so the buttons show a fresh roll, not the one
                // tested above.
                uI_Chest.GetComponent<UI_Chest>().EditButton(Roll());
                Time.timeScale = 0;
            }
            Destroy(gameObject);
        }
    }
    List<Tools> Roll()
    {
        List<Tools> portential = new List<Tools>();
        List<Tools> result = new List<Tools>();
        int count = 0;
        foreach(var item in Tools.Tools)
        {
            portential.Add(item);
        }
        foreach(var item in Tools.Tools)
        {
            if(item.Level == 8)
            {
                portential.Remove(item);
                count += 1;
            }
        }
        // Every tool was removed as level 8, so an empty list tells the caller to skip the panel.
        if(count == Tools.Tools.Count)
        {
            return result;
        }
        // The last remaining entry is never removed, so the result always has three entries.
        // Example: with two eligible tools A and B, the picks are A, then B, then B again.
        for(int i = 0; i < 3; i++)
        {
            int rolled = Random.Range(0, portential.Count);
            result.Add(portential[rolled]);
            if(portential.Count != 1)
            {
                portential.Remove(portential[rolled]);
            }
        }
        return result;
    }
}
