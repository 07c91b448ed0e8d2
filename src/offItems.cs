/*
 * Turns the object off timeToOff scaled seconds after every enable; disabling it sooner drops the
 * pending timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class offItems : MonoBehaviour
{
    public float timeToOff;
    void OnEnable()
    {
        

        StartCoroutine(deActive(timeToOff));
    }


    IEnumerator deActive(float time)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
