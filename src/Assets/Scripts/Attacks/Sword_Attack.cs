using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sword_Attack : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        StartCoroutine(Life());
    }

    /// <summary>
    /// Removes this attack ten seconds after it starts, whatever it has hit.
    /// </summary>
    public IEnumerator Life()
    {
        yield return new WaitForSeconds(10);
        Destroy(gameObject);
    }
}
