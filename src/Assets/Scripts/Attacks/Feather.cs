/*
 * Deals Damage to the scene object named Player when a Player-tagged collider enters the trigger,
 * and eight seconds after Start destroys the object assigned to perent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Feather : MonoBehaviour
{
    public float Damage;
    public GameObject perent;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Debug.Log("hit");
            GameObject.Find("Player").GetComponent<Player_Script>().TakeDamage(Damage);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Life());
    }

    public IEnumerator Life()
    {
        yield return new WaitForSeconds(8);
        // The object destroyed is perent, not gameObject; it has to be assigned or this call has
        // nothing to destroy.
        Destroy(perent);
    }
}
