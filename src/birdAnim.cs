using DG.Tweening;
using UnityEngine;

/// <summary>
/// Restarts the legacy Animation each time the bird is enabled.
/// </summary>
public class birdAnim : MonoBehaviour
{
    private void OnEnable()
    {
        GetComponent<Animation>().Play();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
