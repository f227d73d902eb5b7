/*
 * The chest reward panel. EditButton labels three buttons with the names of the offered tools.
 * Each click handler levels up the matching tool through the Tool_spawner object, sets timeScale
 * back to 1, refreshes the tool UI and hides the buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class UI_Chest : MonoBehaviour
{
    List<Tools> tools;
    Tool_Spawner_script AllTools;
    public TextMeshProUGUI ItemOne;
    public TextMeshProUGUI ItemTwo;
    public TextMeshProUGUI ItemThree;

    public GameObject buttoms;

    // Start is called before the first frame update
    void Start()
    {
        AllTools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        AllTools.UpdateUI();
        buttoms.SetActive(false);
    }

    public void EditButton(List<Tools> t)
    {
        // Needs at least three entries, because indexes 0 to 2 are read; Chest_Open's Roll
        // supplies exactly three.
        tools = t;
        ItemOne.text = tools[0].Name;
        ItemTwo.text = tools[1].Name;
        ItemThree.text = tools[2].Name;
    }

    public void ItemOneClick()
    {
        AllTools.LevelUp(tools[0]);
        // Undoes the pause that Chest_Open set when it opened this panel.
        Time.timeScale = 1;
        AllTools.UpdateUI();
        buttoms.SetActive(false);
    }

    public void ItemTwoClick()
    {
        AllTools.LevelUp(tools[1]);
        Time.timeScale = 1;
        AllTools.UpdateUI();
        buttoms.SetActive(false);
    }

    public void ItemThreeClick()
    {
        AllTools.LevelUp(tools[2]);
        Time.timeScale = 1;
        AllTools.UpdateUI();
        buttoms.SetActive(false);
    }
}
