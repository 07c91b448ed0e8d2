/*
 * Slides the object each physics step and loops it: once local x reaches finalDestination, x snaps
 * back to initialDestination and y is kept.
 */
using DG.Tweening;
using UnityEngine;

public class ObjectMovment : MonoBehaviour
{
    public Vector2 moveDirection;
    public float speed=1;
    public float finalDestination;
    public float initialDestination;
    public bool move=true;
    void Start()
    {

    }

    void FixedUpdate()
    {
        if(move)
        {
            transform.Translate(moveDirection * speed*Time.deltaTime);
            if(transform.localPosition.x >= finalDestination)
            {
                // Assigning a Vector2 here sets local z to 0.
                transform.localPosition = new Vector2(initialDestination, transform.localPosition.y);

            }
        }
    }


 
}
