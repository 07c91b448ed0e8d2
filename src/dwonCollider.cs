/*
 * Bounces Upgrade-tagged objects to full scale as they enter this trigger. The first such object
 * seen while the shared eraPosCounter is 0 has its local x recorded, and a later entry at that x
 * turns this collider off.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class dwonCollider : MonoBehaviour
{
    private float startPos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Upgrade"))
        {
            
            if (col.transform.localPosition.x == startPos)
            {
                gameObject.SetActive(false);

            }

            if (dataAssigner.instance.eraPosCounter == 0)
            {
                startPos = col.transform.localPosition.x;
                dataAssigner.instance.eraPosCounter = 1;
            }
           
            col.transform.DOScale(1, 1).SetEase(Ease.OutBounce);
        }
    }

    void Update()
    {
        
    }
}
