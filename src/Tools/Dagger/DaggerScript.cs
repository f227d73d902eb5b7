/*
 * Moves one dagger in a straight line toward where the mouse pointed when it spawned. It damages
 * the first Enemy-tagged trigger it touches and then destroys itself, or it expires after
 * LifeSpan. Speed, Damage and LifeSpan come from weaponStats at the Dagger tool level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaggerScript : MonoBehaviour
{

    public List<WeaponStats> weaponStats;
    

    public Rigidbody2D rb;
    public float Speed;
    public float Damage;

    int Level = 1;
    Tool_Spawner_script Tools;
    Vector2 mousePos;
    Vector2 MoveDirection;
    void Start()
    {

        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition); 

        // The direction is fixed once in Start from the mouse's world point, so later mouse moves
        // don't steer the dagger.
        MoveDirection = new Vector2(mousePos.x - transform.position.x, mousePos.y - transform.position.y);
        MoveDirection = MoveDirection.normalized;

        rb.velocity = new Vector2(0,0);
        LevelUp();
        StartCoroutine(DeleteDagger());
    }

    private void Update()
    {
        // Velocity is set again every frame from the level's Speed, so a level change during
        // flight changes the dagger's speed.
        rb.velocity = new Vector2(MoveDirection.x, MoveDirection.y) * weaponStats[Level - 1].Speed;
    }

    private void FixedUpdate()
    {
        LevelUp();
    }
    public IEnumerator DeleteDagger()
    {
        // LifeSpan is read once when the coroutine starts, which is after Start's LevelUp call.
        yield return new WaitForSeconds(weaponStats[Level - 1].LifeSpan);
        Destroy(this.gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            collision.gameObject.GetComponent<Enemy>().TakeDamage(weaponStats[Level - 1].Damage);
            Destroy(this.gameObject);

        }
    }
       
    public void LevelUp()
    {
        foreach (Tools tools in Tools.Tools)
        {
            if (tools.Name == "Dagger")
            {
                Level = tools.Level;
            }
        }
    }
}
