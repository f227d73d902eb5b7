using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fire_Ball_Script : MonoBehaviour
{
    public List<WeaponStats> weaponStats;
    

    public Vector3 Size;
    Vector3 Pos;

    Rigidbody2D Player;
    int Level = 1;

    Tool_Spawner_script Tools;

    void Start()
    {

        Player = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        // The center is the player's position at spawn, so the ball circles that spot, not the
        // moving player.
        Pos = Player.position;
        StartCoroutine(Life());
        StartCoroutine(SizeChange());
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 vectorToTarget = Pos - transform.position; // target position is where the player started
        // Moving along the outward vector turned 80 degrees gives a path that circles while
        // drifting outward.
        vectorToTarget = Quaternion.Euler(0, 0, 80) * -vectorToTarget; // rotate of this point

        float speed = weaponStats[Level - 1].Speed * Time.deltaTime;

        transform.Translate(vectorToTarget.normalized * speed, Space.World); // create a target point to move towards
        Quaternion targetRotation = Quaternion.AngleAxis(Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg, Vector3.forward);
        // The Slerp factor uses Speed, so faster levels also turn to face their path sooner.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * weaponStats[Level - 1].Speed); // rotates to point torwards target  

    }

    private void FixedUpdate()
    {

        LevelUp();
    }

    public IEnumerator Life() // the lifetime of the fire ball
    {
        // The lifetime is a fixed 5 seconds at every level.
        yield return new WaitForSeconds(5);
        Destroy(this.gameObject);
    }
    public IEnumerator SizeChange() // grows the size of the fire ball
    {
        while (true)
        {
            // Grows by Size every 0.1 seconds, e.g. Size 0.1 adds about 5 to the scale over 5
            // seconds.
            transform.localScale += Size;
            
            yield return new WaitForSeconds(0.1f);
        }

    }
    /// <summary>
    /// The ball is not destroyed on contact, so it can hit every enemy it passes.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision) // damages any enemy in the path
    {
        if (collision.tag == "Enemy")
        {
            collision.gameObject.GetComponent<Enemy>().TakeDamage(weaponStats[Level - 1].Damage);


        }
    }

    public void LevelUp()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Fire Ball")
            {
                Level = tools.Level;
            }
        }
    }
}
