/*
 * Holds the player's health, shows it on the HealthBar slider and reloads scene 0 once health
 * reaches zero or below. TakeDamage ignores hits while Flying is set, which the jetpack toggles.
 * enableCollider switches from the second capsule collider to the first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player_Script : MonoBehaviour
{
    public float health = 100;
    public bool Flying;

    
    public Health_Script healthbar;

    public CapsuleCollider2D Playercollider;
    public CapsuleCollider2D Playercollider2;

    private void Start()
    {
        healthbar = GameObject.Find("HealthBar").GetComponent<Health_Script>();
        healthbar.SetHealth(health);
        
    }
    private void Update()
    {
        if (health <= 0)
        {
            SceneManager.LoadScene(0);
        }
    }
    public void enableCollider()
    {
        Playercollider.enabled = true;
        Playercollider2.enabled = false;
    }
    public void TakeDamage(float dmg)
    {
        if (!Flying)
        {
            health -= dmg;
            healthbar.SetHealth(health);
        }
       
    }


}
