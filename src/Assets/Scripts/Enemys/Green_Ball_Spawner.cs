/*
 * After each wait of RNG seconds, RNG is re-rolled between MinRNG and MaxRNG, and there is a one
 * in four chance of spawning Ball at this object's position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Green_Ball_Spawner : MonoBehaviour
{
    public GameObject Ball;

    public float RNG;
    public float MinRNG;
    public float MaxRNG;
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
        while (true)
        {
            yield return new WaitForSeconds(RNG);
            RNG = Random.Range(MinRNG, MaxRNG);
            // Int Random.Range(1, 5) gives 1 to 4, so 1 comes up a quarter of the time.
            if(Random.Range(1, 5) == 1)
            {
                Instantiate(Ball, gameObject.transform.position, Quaternion.identity);
            }
        }
    }
}
