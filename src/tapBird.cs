/*
 * Handles a flying bird that pays coins once when tapped. Each time it is enabled, its scale and
 * tap state are reset. It hides itself when its Animation ends, when a tap's shrink finishes, or
 * when it touches another object tagged Bird.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class tapBird : MonoBehaviour
{







    //privats
    int amountToAdd;
    bool isTapped;

    void OnEnable()
    {
        
        // A 0.01 s tween effectively snaps the scale back to 0.25 after any earlier shrink.
        gameObject.transform.DOScale(.25f, .01f);    
        isTapped = false;
        
    }



    // Update is called once per frame
    void Update()
    {

        // The bird is disabled as soon as its flight Animation stops playing.
        if (!GetComponent<Animation>().isPlaying)
        {
            gameObject.SetActive(false);
        }


    }











    void OnMouseDown()
    {

        // A bird pays once: further taps during its shrink are ignored.
        if (isTapped) return;
        isTapped = true;

        dataAssigner.instance.coinsParticle.Play();


        // The payout is a fixed birdMoney value, not scaled by investmentMul like the buildings.
        amountToAdd = dataAssigner.instance.birdMoney;
        LifeBar.instance.setScore(amountToAdd, true); 




        GameObject spawnObj = Instantiate(dataAssigner.instance.txtMeshPrefab);
        spawnObj.GetComponent<TextMeshPro>().text = "+" + amountToAdd.ToString();


        transform.DOScale(.1f, .5f).OnComplete(()=>   { gameObject.SetActive(false); });

        // The popup has no parent, so this local position equals the bird's world position.
        spawnObj.transform.localPosition = transform.position;


        spawnObj.transform.DOMoveY(2, .5f).OnComplete(() => { Destroy(spawnObj); });


    }





    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Bird") == true)
        {
            gameObject.SetActive(false);
        }

    }






}
