using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Poison_script : MonoBehaviour
{
    public List<WeaponStats> weaponStats;
    Tool_Spawner_script Tools;
    int Level = 1;

    // Start is called before the first frame update
    void Start()
    {
     
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        StartCoroutine(SizeChange());

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        LevelUp();
    }


    public void OnTriggerEnter2D(Collider2D collision) // when the enemy enters the trigger
    {
        if (collision.tag == "Enemy")
        {
            // Damage over time runs from entry until exit.
            collision.gameObject.GetComponent<Enemy>().TakeDamageOverTime(0.5f, weaponStats[Level - 1].Damage);
            // The same .8 is removed on exit, so both amounts must stay equal or the slow builds
            // up.
            collision.gameObject.GetComponent<EnemyMovement>().addSlow(.8f);


        }
    }


    public void OnTriggerExit2D(Collider2D collision) // when an enemy leaves
    {
        if (collision.tag == "Enemy")
        {
            collision.gameObject.GetComponent<Enemy>().StopDamageOverTime(); // stops damage
            collision.gameObject.GetComponent<EnemyMovement>().addSlow(-.8f); // removes the slow applied while in the cloud




        }
    }

    public IEnumerator SizeChange() // shrinks the poison cloud
    {
        while (true)
        {
            // Shrinks by Size every 0.01 seconds or slower; e.g. scale 1 and Size 0.01 lasts about
            // 100 steps.
            transform.localScale -= weaponStats[Level - 1].Size;
            // Only x is checked, so Size.x must be positive for the cloud to be destroyed.
            if (transform.localScale.x <= 0) // destroys it self when its size is 0 or less
            {
                Destroy(gameObject);
            }

            yield return new WaitForSeconds(0.01f);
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
