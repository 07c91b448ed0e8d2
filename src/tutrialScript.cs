using UnityEngine;

/// <summary>
/// Has no behaviour in its Start or Update.
/// </summary>
public class tutrialScript : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        


  
    }

    // Update is called once per frame
    void Update()
    {



    }

  

}
