/*
 * A ball that circles its boss until the boss's Red_Ball_Spawner reports four balls. It then fixes
 * a direction toward the scene object named Player and flies straight at Speed. It deals damage
 * and destroys itself on touching the player, and destroys itself if the boss is gone. Five
 * seconds after launch, it resets the spawner's count to 0 and destroys itself. FindBoss must be
 * called before the first LateUpdate, because Boss and target are both read there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Red_Ball_Script : MonoBehaviour
{
    public float orbitDistance = 2f;
    public float orbitDegreesPerSec = 180f;
    public Vector3 relativeDistance = Vector3.zero;

    public float Damage;
    public Transform target;
    public GameObject Boss;
    public float Speed;

    private GameObject Player;
    private Vector3 MoveDirection;

    bool getTarget = true;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (Boss == null)
        {
            Destroy(gameObject);
        }
    }
    void LateUpdate()
    {
        if (Boss.GetComponent<Red_Ball_Spawner>().numberOfBalls == 4)
        {
            // getTarget makes the launch happen once: the lifetime timer starts and the direction
            // is fixed on the first frame the count reaches four.
            if (getTarget)
            {
                getTarget = false;
                StartCoroutine(life());
                MoveDirection = (Player.transform.position - transform.position).normalized;
            }
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(MoveDirection.x, MoveDirection.y) * Speed;
        }
        else
        {
            Orbit();
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            collision.GetComponent<Player_Script>().TakeDamage(Damage);
            Destroy(gameObject);
        }
    }

    public void Orbit()
    {
        // Placing the ball at target plus the stored offset, rotating it about the target's z
        // axis, then storing the new offset lets the ball follow a moving boss. A zero offset
        // stays zero, leaving the ball on the target.
        transform.position = target.position + relativeDistance;
        transform.RotateAround(target.position, Vector3.forward, orbitDegreesPerSec * Time.deltaTime);
        relativeDistance = transform.position - target.position;
    }
    public void FindBoss(GameObject boss)
    {
        Boss = boss;
        target = boss.transform;
    }

    public IEnumerator life()
    {
        while (true)
        {
            yield return new WaitForSeconds(5);
            // Resetting the count sends any balls still orbiting back to Orbit and lets the
            // spawner start a new set.
            Boss.GetComponent<Red_Ball_Spawner>().numberOfBalls = 0;
            Destroy(gameObject);
        }
    }
}
