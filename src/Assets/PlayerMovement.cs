/*
 * Moves the player from the Horizontal and Vertical input axes at a constant speed. Update stores
 * a normalized direction in MoveDirection, and FixedUpdate then turns it into Rigidbody2D
 * velocity. Update also records a facing code in Direction.
 */
using UnityEngine;


public class PlayerMovement : MonoBehaviour
{
    public float Speed;
    public float BonusSpeed;

    public Rigidbody2D rb;

    public float Direction;
    Vector2 MoveDirection;

    private void Update()
    {
        ProcessInputs();
    }

    public void FixedUpdate()
    {
        Move();
    }

    void ProcessInputs()
    {
        float MoveX = Input.GetAxisRaw("Horizontal");
        float MoveY = Input.GetAxisRaw("Vertical");

        MoveDirection = new Vector2(MoveX, MoveY).normalized;

        // The checks run in order and later matches overwrite earlier ones, so MoveX -1 with MoveY
        // 1 ends at 7, not 1 or 4. With no input, Direction keeps its last value.
        if (MoveX == -1) // left
        {
            Direction = 1;
        }
        if (MoveX == 1) // right
        {
            Direction = 2;

        }
        if (MoveY == -1) // down
        {
            Direction = 3;
        }
        if (MoveY == 1) // up
        {
            Direction = 4;
        }
        if (MoveX == -1 && MoveY == -1) // left and down
        {
            Direction = 5;

        }
        if (MoveX == 1 && MoveY == 1) // right and up
        {
            Direction = 6;

        }
        if (MoveX == -1 && MoveY == 1) // left and up
        {
            Direction = 7;

        }
        if (MoveX == 1 && MoveY == -1) //  right down
        {
            Direction = 8;

        }

    }

    void Move()
    {
        // Normalizing keeps diagonal speed equal to straight speed. With Speed 5 and BonusSpeed 1,
        // moving right-up gives about (4.24, 4.24), a magnitude of 6.
        rb.velocity = new Vector2(MoveDirection.x * (Speed + BonusSpeed), MoveDirection.y * (Speed + BonusSpeed));
    }
    
}
