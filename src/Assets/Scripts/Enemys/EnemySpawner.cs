/*
 * Drives the waves. Every Wait seconds it spawns WaveEnemies copies of the current wave's enemy
 * prefab in one of four areas around the player. Every 60 seconds it spawns that wave's boss, and
 * every 300 seconds it advances Wave and resets WaveEnemies from difficulties. The three
 * coroutines share Wave and WaveEnemies and stop looping once Wave reaches 6; Update then spawns
 * Bosses[5] once, eight units above the player. Lists are indexed by Wave - 1, so Enemies needs
 * five entries and Bosses and difficulties need six.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public List<GameObject> Enemies;
    public List<GameObject> Bosses;
    public int Wave = 1;
    private Rigidbody2D PlayerRb;
    /// <summary>
    /// Batch size for wave 1, until a boss bonus or the first wave change alters it.
    /// </summary>
    private float WaveEnemies = 20;
    private bool SpawnBoss = true;
    public List<Difficulty> difficulties;

    public float Wait;

    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>(); 
        StartCoroutine(EnemySpawn());
        StartCoroutine(BossSpawn());
        StartCoroutine(Difficulty());
    }

    // Update is called once per frame
    void Update()
    {
       // SpawnBoss limits this to a single spawn; Wave only reaches 6 through the Difficulty
       // coroutine.
       if(Wave == 6 && SpawnBoss)
       {
            SpawnBoss = false; 
            Vector3 BossPostion = new Vector3(PlayerRb.position.x, PlayerRb.position.y + 8f, 0);
            Instantiate(Bosses[Wave-1], BossPostion, Quaternion.identity);
       }

    }
    IEnumerator EnemySpawn()
    {
        while(Wave < 6)
        {
            float x = 0;
            float y = 0;
            for (int i = 0; i < WaveEnemies; i++)
            {
                // Int Random.Range excludes 5, so Rng is 1 to 4.
                int Rng = Random.Range(1, 5);
                switch (Rng)
                {
                    // Cases 1 and 2 pick a 50-unit-wide strip 20 to 25 units above or below the
                    // player; cases 3 and 4 pick a 40-unit-tall strip 30 to 35 units to the right
                    // or left.
                    case 1:
                        x = Random.Range(PlayerRb.position.x + -25f, PlayerRb.position.x + 25f);
                        y = Random.Range(PlayerRb.position.y + 20, PlayerRb.position.y + 25);
                        break;
                    case 2:
                        x = Random.Range(PlayerRb.position.x + -25f, PlayerRb.position.x + 25f);
                        y = Random.Range(PlayerRb.position.y + -20, PlayerRb.position.y + -25);
                        break;
                    case 3:
                        x = Random.Range(PlayerRb.position.x + 30, PlayerRb.position.x + 35);
                        y = Random.Range(PlayerRb.position.y + -20, PlayerRb.position.y + 20);
                        break;
                    case 4:
                        x = Random.Range(PlayerRb.position.x + -30, PlayerRb.position.x + -35);
                        y = Random.Range(PlayerRb.position.y + -20, PlayerRb.position.y + 20);
                        break;
                }
                // Random.Range(x, x) returns x itself, so the position is just (x, y, -1).
                Vector3 EnemyPostion = new Vector3(Random.Range(x, x), Random.Range(y,y), -1);
                GameObject enemy = Instantiate(Enemies[Wave - 1], EnemyPostion, Quaternion.identity);
                // Passes the current wave so that the enemy's loot chance comes from that wave's
                // difficulty entry.
                enemy.GetComponent<Enemy>().updateLoot(Wave, difficulties);
            }
            yield return new WaitForSeconds(Wait);
        }
    }
    IEnumerator BossSpawn()
    {
        while(Wave < 6)
        {
            yield return new WaitForSeconds(60);
            // The wave may have reached 6 during the 60-second wait; in that case Update spawns
            // the wave-6 boss instead.
            if (Wave == 6)
            {
                break;
            }
            float x = 0;
            float y = 0;
            int Rng = Random.Range(1, 5);
            switch (Rng)
            {
                case 1:
                    x = Random.Range(PlayerRb.position.x + -25f, PlayerRb.position.x + 25f);
                    y = Random.Range(PlayerRb.position.y + 20, PlayerRb.position.y + 25);
                    break;
                case 2:
                    x = Random.Range(PlayerRb.position.x + -25f, PlayerRb.position.x + 25f);
                    y = Random.Range(PlayerRb.position.y + -20, PlayerRb.position.y + -25);
                    break;
                case 3:
                    x = Random.Range(PlayerRb.position.x + 30, PlayerRb.position.x + 35);
                    y = Random.Range(PlayerRb.position.y + -20, PlayerRb.position.y + 20);
                    break;
                case 4:
                    x = Random.Range(PlayerRb.position.x + -30, PlayerRb.position.x + -35);
                    y = Random.Range(PlayerRb.position.y + -20, PlayerRb.position.y + 20);
                    break;
            }
            Vector3 BossPostion = new Vector3(x, y, -1);
            Instantiate(Bosses[Wave - 1], BossPostion, Quaternion.identity);
            // Each mid-wave boss raises the batch size for later spawns; the next wave change
            // resets it in Difficulty.
            WaveEnemies += difficulties[Wave-1].BonusEnemies;
        }
    }
    IEnumerator Difficulty()
    {
        while(Wave < 6)
        {
            yield return new WaitForSeconds(300);
            Wave += 1;
            // Example: after 300 seconds Wave becomes 2 and WaveEnemies takes
            // difficulties[1].WaveEnemies, which discards any bonuses added during wave 1.
            WaveEnemies = difficulties[Wave-1].WaveEnemies;
        }
    }
}
