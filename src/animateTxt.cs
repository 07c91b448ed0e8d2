/*
 * Holds a text-parent reference; UnParrent destroys this whole GameObject.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class animateTxt : MonoBehaviour
{

    public GameObject txtParrent;


    private void OnEnable()
    {



    }

    void UnParrent()
    {

        Destroy(gameObject);

    }



}
