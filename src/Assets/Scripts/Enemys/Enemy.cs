/*
 * Holds an enemy's health and contact damage. Touching the player deals Damage once on entry, and
 * the Hit loop then deals it once per second while HitEnemy stays true, until the player leaves
 * the trigger. When health drops to zero or below, the enemy may drop a Chest and stops moving and
 * colliding. It plays the Dead animation if it has an animator and destroys itself a second later.
 * Spawners set Lootchance for each wave through updateLoot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class Enemy : MonoBehaviour
{
    public float health;
    public bool Boss;
    public float Damage;
    public GameObject Chest;
    public Animator animator;

    bool HitEnemy;

    /// <summary>
    /// Upper bound for the loot roll. Random.Range(1, 251) returns 1 to 250, so by default a
    /// non-boss drops a chest with a 1 in 250 chance.
    /// </summary>
    private int Lootchance = 251;
    public List<Difficulty> difficulties;
    Coroutine lastRoutin;

    private void Start()
    {
        StartCoroutine(Hit());
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.tag == "Player")
        {
            GameObject.Find("Player").GetComponent<Player_Script>().TakeDamage(Damage);
            HitEnemy = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            HitEnemy = false;
        }
    }
    public void TakeDamage(float dmg)
    {
        // Prevents a second death sequence when damage arrives after health has already reached
        // zero.
        if (health <= 0)
        {
            return;
        }
        health -= dmg;
        if (health <= 0)
        {
            if (Boss)
            {
                Instantiate(Chest, gameObject.GetComponent<Rigidbody2D>().position, Quaternion.identity);
            }
            else
            {
                if(Random.Range(1,Lootchance) == 1)
                {
                    Instantiate(Chest, gameObject.GetComponent<Rigidbody2D>().position, Quaternion.identity);
                }
            }
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            gameObject.GetComponent<EnemyMovement>().enabled = false;
            gameObject.GetComponent<Collider2D>().enabled = false;
            if (animator!= null)
            {
                animator.SetBool("Dead", true);
            }
            StartCoroutine(Die());
        }
    }

    public IEnumerator Hit()
    {
        while (true)
        {
            if(HitEnemy)
            {
                GameObject.Find("Player").GetComponent<Player_Script>().TakeDamage(Damage);
            }
            yield return new WaitForSeconds(1);
        }
    }
    public IEnumerator Die()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    public void updateLoot(int Wave, List<Difficulty> d)
    {
        difficulties = d;
        // Wave is 1-based, so wave 1 reads difficulties[0].
        Lootchance = difficulties[Wave - 1].Lootchance;
    }

    public void TakeDamageOverTime(float t, float d)
    {
        lastRoutin = StartCoroutine(DamageEnemy(t, d));
    }
    public void StopDamageOverTime()
    {
        StopCoroutine(lastRoutin);
    }

    public IEnumerator DamageEnemy(float t, float d)
    {
        while (true)
        {
            TakeDamage(d);
            yield return new WaitForSeconds(t);
        }
    }

}
