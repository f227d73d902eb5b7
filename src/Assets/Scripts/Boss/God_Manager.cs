/*
 * Runs the boss fight. At start it enables the player's collider, waits 3.267 seconds and does a
 * four-second flying attack. After that it picks one of three attacks at random every ten seconds.
 * The choice depends on the health of the Enemy on body, and 5000 is the threshold for
 * Sword_Attack_2. Flying attacks go through Flying_Attack on body and switch the animator's Idle
 * flag. The object destroys itself once body's health is zero or below.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class God_Manager : MonoBehaviour
{
    private GameObject player;
    public GameObject body;
    public GameObject Sword_Attack;
    public GameObject Sword_Attack_2;
    public Animator animator;
    public Camera NewMain;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        player.GetComponent<Player_Script>().enableCollider();
        StartCoroutine(FirstAttack());
    }

    public void Update()
    {
        // Checked every frame; destroying this object also ends its coroutines, so no further
        // attacks are scheduled.
        if (body.GetComponent<Enemy>().health <= 0)
        {
            Destroy(gameObject);
        }
    }

    public IEnumerator StartRandomAttack()
    {
        while (true)
        {
            yield return new WaitForSeconds(10);
            // Int Random.Range excludes the upper bound, so this yields 0, 1 or 2.
            switch (Random.Range(0,3))
            {
                case 0:
                    animator.SetBool("Idle", false);
                    // The loop is suspended here, so this one-second wait also pushes back the
                    // next ten-second cycle.
                    yield return new WaitForSeconds(1);
                    StartCoroutine(FlyingAttack());
                    break;
                case 1:
                    // Below 5000 health, sword attacks are split evenly between the two prefabs;
                    // at 5000 or above only Sword_Attack appears.
                    if(body.GetComponent<Enemy>().health < 5000)
                    {
                        if(Random.Range(0,2)==1)
                        {
                            Instantiate(Sword_Attack_2, transform.position, Quaternion.identity);
                        }
                        else
                        {
                            Instantiate(Sword_Attack, transform.position, Quaternion.identity);
                        }
                    }
                    else
                    {
                        Instantiate(Sword_Attack, transform.position, Quaternion.identity);
                    }
                    break;
                case 2:
                    // Below 5000 this case always gives Sword_Attack_2; otherwise it is a coin
                    // flip between a flying attack and Sword_Attack.
                    if (body.GetComponent<Enemy>().health < 5000)
                    {
                        Instantiate(Sword_Attack_2, transform.position, Quaternion.identity);
                    }
                    else
                    {
                        if (Random.Range(0, 2) == 1)
                        {
                            animator.SetBool("Idle", false);
                            yield return new WaitForSeconds(1);
                            StartCoroutine(FlyingAttack());
                        }
                        else
                        {
                            Instantiate(Sword_Attack, transform.position, Quaternion.identity);
                        }
                    }
                    break;
            }
        }
    }
    public IEnumerator FlyingAttack()
    {
        body.GetComponent<Flying_Attack>().StartAttack();
        yield return new WaitForSeconds(4);
        body.GetComponent<Flying_Attack>().StopAttack();
        animator.SetBool("Idle", true);
    }
    public IEnumerator FirstAttack()
    {
        yield return new WaitForSeconds(3.267f);
        // Both start together; the random loop's first attack comes ten seconds later, after this
        // flying attack has ended.
        StartCoroutine(FlyingAttack());
        StartCoroutine(StartRandomAttack());
    }
}
