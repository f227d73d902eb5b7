/*
 * Each physics step, sets the rigidbody's velocity to point straight at the scene object named
 * Player, at a speed of Speed minus slow.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class EnemyMovement : MonoBehaviour
{
    public float Speed;
    public Rigidbody2D rb;

    private GameObject Player;
    private Vector3 MoveDirection;

    public float slow;

    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
    }

    void Update()
    {
    }
    private void FixedUpdate()
    {
        Move();
    }
    private void Move()
    {
        MoveDirection = (Player.transform.position - transform.position).normalized;
        rb.velocity = new Vector2(MoveDirection.x, MoveDirection.y) * (Speed - slow);
    }
    public void addSlow(float s)
    {
        slow += s;
        // slow is capped at Speed - 0.1. With Speed 3, the cap is 2.9 and the enemy still moves at
        // 0.1 instead of stopping or reversing.
        if(slow >= Speed)
        {
            slow = Speed - 0.1f;
        }
    }

    public void KnockBack()
    {
        rb.AddForce(-MoveDirection * 10f);
    }



}
