/*
 * Deals Damage to the scene object named Player each time a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class Holy_Sword : MonoBehaviour
{
    public float Damage;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameObject.Find("Player").GetComponent<Player_Script>().TakeDamage(Damage);
        }
    }
}
