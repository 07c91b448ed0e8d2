/*
 * Turns the object about the negative z axis every physics step, at the saved earthSpeed times
 * half of what LifeBar.GetLifeFillimg returns; rotationInc raises that speed in 0.05 steps.
 */
using UnityEngine;

public class EarthRotation : MonoBehaviour
{

    [SerializeField]
    LifeBar lifeBar;
    public float earthRotateSpeed = 2;

    void Start()
    {
        earthRotateSpeed = PlayerPrefs.GetFloat("earthSpeed");
    }

    void FixedUpdate()
    {
        transform.Rotate(Vector3.back * lifeBar.GetLifeFillimg() / 2f * earthRotateSpeed);

        if (transform.rotation.z <= -360)
        {
            transform.eulerAngles = new Vector3(transform.rotation.x, transform.rotation.y, 0);
        }
    }
    public void rotationInc()
    {
        // The check comes before the increase, so the speed can pass 50 by one step, e.g. 50
        // becomes 50.05.
        if (PlayerPrefs.GetFloat("earthSpeed") <= 50)
        {
            PlayerPrefs.SetFloat("earthSpeed", PlayerPrefs.GetFloat("earthSpeed") + 0.05f);
            earthRotateSpeed = PlayerPrefs.GetFloat("earthSpeed");
        }
    }
}
