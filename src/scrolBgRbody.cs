using UnityEngine;

public class scrolBgRbody : MonoBehaviour
{
    public float speed;

    private Rigidbody2D rb2D;

    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        // Velocity is set once, so changing speed later has no effect.
        rb2D.velocity = new Vector2(speed, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
