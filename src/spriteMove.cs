using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class spriteMove : MonoBehaviour
{
    public Transform target;
    private Vector3 pos;
    // Start is called before the first frame update
    void Start()
    {

    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Upgrade"))
        {

            // An Upgrade entering this trigger shrinks to 0.01 scale over half a second.
            col.transform.DOScale(0.01f , 0.5f); 
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
