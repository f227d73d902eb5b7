using System.Collections.Generic;
using UnityEngine;


[System.Serializable]

public class WeaponStats  // stats for weapons
{
    public float Damage;
    public float Speed;
    public float DamageCooldown;
    public float LifeSpan;
    public Vector3 Size;

}

[System.Serializable]
public class ToolStats // stats for tools
{
    public float Armor;
    public float MoveSpeed;
    public float Cooldown;
    public float FlyTime;

}
[System.Serializable]
public class SpawnerStats // stats for spawners
{

    public float SpawnRate;
    public float NumberOfSpawns;
    
}


[System.Serializable]
public class Tools 
{
    public string Name;
    public bool Have;
    public int Level;
    public GameObject Tool;
}

[System.Serializable]
public class Difficulty // the diffculty of the game
{
    public float WaveEnemies;// enemies spawned each round of the wave
    public int Lootchance;// chnaces for loot
    public float BonusEnemies;// enemies added to each round when a boss spawns

}

/// <summary>
/// Other scripts find their entry in Tools by exact Name, such as "Dagger" or "Fire Ball".
/// </summary>
public class Tool_Spawner_script : MonoBehaviour // spawns tools or levels them up
{
    public List<Tools> Tools;
    void Start() { UI_text = GameObject.Find("ItemList").GetComponent<UI_Items>(); }

    /// <summary>
    /// The first pick only creates the tool here and leaves Level as set; later picks raise Level,
    /// which every tool reads as Level - 1, so it must start at 1 or above.
    /// </summary>
    public void LevelUp(Tools tool)
    {

        if (tool.Have == true)
        {
            tool.Level += 1;
        }
        else
        {
            tool.Have = true;
            Instantiate(tool.Tool, gameObject.transform.position, Quaternion.identity);
        }

    }

    UI_Items UI_text;
    string Text;
    public void UpdateUI()
    {

        Text = "";
        foreach (Tools i in Tools)
        {
            if (i.Have)
            {
                // Only owned tools are listed, one per line, e.g. "Dagger: 2<br>".
                Text = Text + i.Name + ": " + i.Level + "<br>";

            }

        }


        UI_text.UpdateText(Text);
    }


}
