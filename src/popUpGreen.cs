/*
 * Only holds an object reference, onObj, and has no behaviour.
 */
using UnityEngine;

public class popUpGreen : MonoBehaviour
{
    public GameObject onObj;
    void Start()
    {

    }

}
