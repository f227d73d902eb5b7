/*
 * Every five seconds, spawns four copies of ball one unit to the right, left, above and below this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Big_Green_Slime_Script : MonoBehaviour
{
    
    public GameObject ball;
    
    public float MinRNG;
    public float MaxRNG;
    public float RNG;

    // Start is called before the first frame update
    void Start()
    {
        RNG = Random.Range(MinRNG, MaxRNG);
        StartCoroutine(Spawn());
    }

    // Update is called once per frame
    void Update()
    {
    }
    public IEnumerator Spawn()
    {
        // Loops until the object is destroyed, which also stops this coroutine.
        while (true)
        {
            // The delay is a fixed five seconds; RNG, MinRNG and MaxRNG are not read by this loop.
            yield return new WaitForSeconds(5);
            // Offsets are one unit along each axis, and z is set to -1 whatever the slime's own z
            // is.
            Vector3 ballSpawn = new Vector3(gameObject.transform.position.x + 1, gameObject.transform.position.y, -1);
            Vector3 ballSpawn2 = new Vector3(gameObject.transform.position.x - 1, gameObject.transform.position.y, -1);
            Vector3 ballSpawn3 = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+ 1, -1);
            Vector3 ballSpawn4 = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1, -1);
            Instantiate(ball, ballSpawn, Quaternion.identity);
            Instantiate(ball, ballSpawn2, Quaternion.identity);
            Instantiate(ball, ballSpawn3, Quaternion.identity);
            Instantiate(ball, ballSpawn4, Quaternion.identity);


        }
    }
}
