using UnityEngine;

public class scrolBG : MonoBehaviour
{

    Vector3 startPos;
    public float speed = 1;



    private void Start()
    {

        startPos = new Vector3(-13.5f, 1.724201f,0);

    }

    void Update()
    {
        // Moves speed units a second, whatever the frame rate.
        transform.Translate(Vector3.right * speed * Time.deltaTime);
        // Once past x 9.05 the sprite jumps back to the fixed start position, looping the
        // background.
        if (transform.position.x >= 9.05f)
        {
            transform.position = startPos;

        }
    }
}
