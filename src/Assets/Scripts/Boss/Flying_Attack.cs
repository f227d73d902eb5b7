/*
 * Drops Feather prefabs at random horizontal offsets beside this object until stopped. StartAttack
 * keeps the coroutine handle in attack so that StopAttack can end that same loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Flying_Attack : MonoBehaviour
{
    public Coroutine attack;
    public GameObject Feather;
    public void StartAttack()
    {
        attack = StartCoroutine(Attack());
    }
    public void StopAttack()
    {
        StopCoroutine(attack);
    }
    public IEnumerator Attack()
    {
        while (true)
        {
            float timer = Random.Range(0.1f, 0.5f);
            float rngPos;
            // Int Random.Range(0, 2) returns 0 or 1, so each side is picked half the time.
            if(Random.Range(0, 2)== 1)
            {
                rngPos = Random.Range(transform.position.x + 1, transform.position.x + 5);
            }
            else
            {
                rngPos = Random.Range(transform.position.x + -1, transform.position.x + -5);

            }
            // rngPos was computed before this wait, so the feather uses the x from before the
            // delay, while y and z are read after it.
            yield return new WaitForSeconds(timer);
            Instantiate(Feather, new Vector3(rngPos, transform.position.y, transform.position.z),Quaternion.identity);
        }
    }
}
