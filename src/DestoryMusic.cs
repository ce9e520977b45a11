/*
 * Removes its own GameObject one second after Start, using a coroutine that waits and then
 * destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DestoryMusic : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(DestoryObj());
    }

    IEnumerator DestoryObj()
    {
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
    }
}
