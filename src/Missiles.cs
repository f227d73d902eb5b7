/*
 * Flies one missile out from its spawn point, then homes on a random nearby enemy until it hits
 * one and is destroyed. For the first 0.2 seconds, set by MoveToEnemy, Update gives it an upward
 * velocity with random sideways drift. After that, Update searches for a target and FixedUpdate
 * steers toward it. Damage comes from weaponStats at the Missiles tool level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Missiles : MonoBehaviour
{
    public List<WeaponStats> weaponStats;

    Tool_Spawner_script Tools;
    Transform Enemy_Pos;
    public RaycastHit2D[] hits;

    Rigidbody2D rb;

    bool moveUp = true;

    public float angleChangingSpeed;
    public float Speed;
    int Level = 1;

    // Start is called before the first frame update
    void Start()
    {
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        StartCoroutine(MoveToEnemy());
        rb = gameObject.GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {
        if (moveUp.Equals(true)) // moves out randomy
        {
            // Integer Range excludes the maximum, so x speed is -10 to 9, rerolled every frame
            // while y stays 10.
            int height = Random.Range(-10, 10);
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(height, 10);


        }
        else  // picks a random enemy nearby
        {
            if (Enemy_Pos == null)
            {
                // A radius-100 circle cast is sampled at one random hit per frame until that hit
                // is tagged Enemy.
                hits = Physics2D.CircleCastAll(transform.position, 100, Vector3.forward);
                int i = Random.Range(0, hits.Length);
                if (hits[i].transform.tag == "Enemy")
                {
                    Enemy_Pos = hits[i].transform;
                }
            }
        }
    }




    private void OnTriggerEnter2D(Collider2D collision) // hits the enemy within range
    {
        if (collision.tag == "Enemy" && Enemy_Pos != null)
        {
            if (collision != null && collision.gameObject == Enemy_Pos.gameObject)
            {
                collision.gameObject.GetComponent<Enemy>().TakeDamage(weaponStats[Level - 1].Damage);
                Destroy(gameObject);
            }
        }
    }
    private void FixedUpdate()
    {
        LevelUp();

        if (Enemy_Pos != null && GameObject.FindWithTag("Enemy") != null) // move towards enemy position
        {
            Vector3 toTarget = Enemy_Pos.transform.position - transform.position;
            toTarget.Normalize();
            // The z of this cross product is the sine of the angle between the target direction
            // and the heading, signed by side. Scaling it by -10 times angleChangingSpeed turns
            // the missile toward the target, while its velocity always points along transform.up.
            float rotateAmount = Vector3.Cross(toTarget, transform.up).z;

            rb.angularVelocity = -angleChangingSpeed * 10 * rotateAmount;
            rb.velocity = transform.up * Speed;


        }


    }

    public void LevelUp()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Missiles")
            {
                Level = tools.Level;
            }
        }
    }
    public IEnumerator MoveToEnemy()
    {
        yield return new WaitForSeconds(0.2f);
        moveUp = false;
    }

}
