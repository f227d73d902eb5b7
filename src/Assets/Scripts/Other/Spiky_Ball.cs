/*
 * A projectile that moves along one of four axis directions set through SetDirection. It deals
 * damage and destroys itself when it touches the player, and otherwise destroys itself five
 * seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spiky_Ball : MonoBehaviour
{
    public GameObject Boss;
    public Rigidbody2D Ball;
    private Vector2 direction;
    
    public float Damage;
    public float Move;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(life());
    }

    // Update is called once per frame
    void Update()
    {
            // Velocity is reassigned every frame, so the ball stands still while direction is
            // still its default zero vector, until SetDirection is called.
            Ball.velocity = new Vector2(direction.x * Move, direction.y * Move);
    }
    public void SetDirection(int d)
    {
        // Codes other than 1 to 4 leave direction unchanged.
        if(d == 1)
        {
            direction = new Vector2(1, 0);
        }
        if (d == 2)
        {
            direction = new Vector2(-1, 0);
        }
        if (d == 3)
        {
            direction = new Vector2(0, 1);
        }
        if (d == 4)
        {
            direction = new Vector2(0, -1);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            collision.GetComponent<Player_Script>().TakeDamage(Damage);
            Destroy(gameObject);
        }
    }
    public IEnumerator life()
    {
        while (true)
        {
            yield return new WaitForSeconds(5);
            Destroy(gameObject);
        }
    }
}
