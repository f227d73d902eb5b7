/*
 * Drives one drone that picks a nearby enemy, glides onto it and damages it at intervals until its
 * lifespan ends. Update looks for a target whenever Enemy_Pos is empty, then lerps from Start_Pos
 * to that target. Trigger callbacks start and stop the HitEnemy coroutine held in hitRoutine. Life
 * destroys the drone after LifeSpan. Stats come from weaponStats[Level - 1], with Level copied
 * from the Drone tool entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Drone_script : MonoBehaviour
{
    public List<WeaponStats> weaponStats;
    
    Transform Enemy_Pos;
    public Rigidbody2D rb;
    RaycastHit2D[] hits;

    public Animator animator;
    Vector3 Start_Pos;
    float startTime;

    public int Level = 1;
    Tool_Spawner_script Tools;
    Coroutine hitRoutine;

    void Start()
    {
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        LevelUp();
        StartCoroutine(Life());
    }

    private void Update()
    {
        GetEnmeyLoc();

        if (Enemy_Pos != null) //  if there is a enemy to hit
        {
            // The lerp factor is elapsed time over Speed, so Speed acts as the travel time in
            // seconds. With Speed 2, the drone is halfway there after 1 second. Once the factor
            // passes 1 it clamps, and the drone then follows the target.
            transform.position = Vector3.Lerp(Start_Pos, new Vector3(Enemy_Pos.transform.position.x, Enemy_Pos.transform.position.y, -2), (Time.time - startTime) / weaponStats[Level - 1].Speed); // moves towards the enemy's location 

        }
    
    }

    private void FixedUpdate()
    {
        LevelUp();
    }

    private void OnTriggerEnter2D(Collider2D collision) // starts the dmaging of an enemy if it is near
    {
        if (collision.tag == "Enemy" && Enemy_Pos != null)
        {
            if (collision != null && collision.gameObject == Enemy_Pos.gameObject)
            {

                Enemy enemy = collision.gameObject.GetComponent<Enemy>();
                animator.SetBool("Attack", true);
                // Any running hit loop is stopped first, so entering the trigger again leaves only
                // one loop applying damage.
                if (hitRoutine != null)
                {
                    StopCoroutine(hitRoutine);
                }
                hitRoutine = StartCoroutine(HitEnemy(enemy));

            }

        }

    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Enemy" && Enemy_Pos != null)
        {
            if (collision != null && collision.gameObject == Enemy_Pos.gameObject)
            {
                animator.SetBool("Attack", true);
            }

        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Enemy" && Enemy_Pos != null)
        {
            if (collision != null && collision.gameObject == Enemy_Pos.gameObject)
            {

                // Leaving the target's trigger ends the damage loop. Enemy_Pos stays set, so the
                // drone keeps following the same enemy.
                if (hitRoutine != null)
                {
                    StopCoroutine(hitRoutine);
                    hitRoutine = null;
                }

            }

        }

    }
    public void GetEnmeyLoc() // looks for a random enemy nearby
    {

        if (Enemy_Pos == null)
        {
            animator.SetBool("Attack", false);
            // Each search checks one random hit from a radius-10 circle cast. If that hit isn't
            // tagged Enemy, no target is set and the search repeats next frame.
            hits = Physics2D.CircleCastAll(transform.position, 10, Vector3.forward); 

            int i = Random.Range(0, hits.Length);



                if (hits[i].transform.tag == "Enemy")
                {

                    Enemy_Pos = hits[i].transform;
                    // Start_Pos and startTime are reset here so the lerp begins from the drone's
                    // current position.
                    Start_Pos = transform.position;
                    startTime = Time.time;
                }
            

        }
    }

    public IEnumerator HitEnemy(Enemy enemy)
    {
        while (true)
        {
            if (enemy != null)
            {
                enemy.TakeDamage(weaponStats[Level - 1].Damage);  // enemy takes damage
            }

            // The cooldown is read each cycle, so a level change alters the interval from the next
            // hit.
            yield return new WaitForSeconds(weaponStats[Level - 1].DamageCooldown); // every x seconds 

        }

    }
    public IEnumerator Life()  // the lifetime of the drone
    {
        yield return new WaitForSeconds(weaponStats[Level - 1].LifeSpan);
        Destroy(this.gameObject);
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
