/*
 * Resets the finger image's scale when disabled; PressedFinger hides PressedFingerImg for a given
 * time, then shows it.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tutFinger : MonoBehaviour
{


  

    GameObject PressedFingerImg;




    private void OnEnable()
    {

        
        
       


    }


   IEnumerator PressedFinger(float time)
    {

        PressedFingerImg.SetActive(false);
        yield return new WaitForSeconds(time);
        PressedFingerImg.SetActive(true);

    }

    private void OnDisable()
    {
        gameObject.transform.localScale = Vector3.one;
    }



}
