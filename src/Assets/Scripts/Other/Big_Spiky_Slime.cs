/*
 * Every five seconds, spawns four Spiky_Ball copies one unit to the right, left, above and below
 * this object and gives each a direction code, so the four fly outward in a cross.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Big_Spiky_Slime : MonoBehaviour
{
    public GameObject ball;

    // Start is called before the first frame update
    void Start()
    {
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
            yield return new WaitForSeconds(5);
            Vector3 ballSpawn = new Vector3(gameObject.transform.position.x + 1, gameObject.transform.position.y, -1);
            Vector3 ballSpawn2 = new Vector3(gameObject.transform.position.x - 1, gameObject.transform.position.y, -1);
            Vector3 ballSpawn3 = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -1);
            Vector3 ballSpawn4 = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1, -1);
            // The ball prefab must carry a Spiky_Ball component, because GetComponent<Spiky_Ball>
            // is called on each copy below.
            GameObject newBall = Instantiate(ball, ballSpawn, Quaternion.identity);
            GameObject newBall2 = Instantiate(ball, ballSpawn2, Quaternion.identity);
            GameObject newBall3 = Instantiate(ball, ballSpawn3, Quaternion.identity);
            GameObject newBall4 = Instantiate(ball, ballSpawn4, Quaternion.identity);
            // Codes follow Spiky_Ball.SetDirection: 1 is +x, 2 is -x, 3 is +y and 4 is -y. Each
            // matches the side the ball was placed on.
            newBall.GetComponent<Spiky_Ball>().SetDirection(1);
            newBall2.GetComponent<Spiky_Ball>().SetDirection(2);
            newBall3.GetComponent<Spiky_Ball>().SetDirection(3);
            newBall4.GetComponent<Spiky_Ball>().SetDirection(4);


        }
    }
}
