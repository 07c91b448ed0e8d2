using UnityEngine;

public class elementsRotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets a fixed 78-degree z rotation once; nothing rotates it afterwards.
        transform.eulerAngles = new Vector3(0, 0, 78);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
