/*
 * Pays coins for a tap on a cave's collider and shows the amount as floating text. The amount is
 * 30 + 20 × investmentMul, so investmentMul 2 gives 70.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;


public class cavesTap : MonoBehaviour
{



    //inspector varables

    public float scaleInVal;
    public float scaleOutVal;


    //private
    GameObject textMesh;
    GameObject txt1;
   
    int amountToAdd;


    void Start()
    {
        textMesh = GameObject.FindGameObjectWithTag("TextMesh");
        txt1 = textMesh.transform.GetChild(0).gameObject;

    }



    //Touch strat and spawn text code
    void OnMouseDown()
    {
        
        // investmentMul reads as 0 when it was never saved, which gives the base 30.
        amountToAdd = (30) + (PlayerPrefs.GetInt("investmentMul") * 20);

        LifeBar.instance.setScore(amountToAdd, true);

        GameObject spawnObj = Instantiate(dataAssigner.instance.txtMeshPrefab);
        spawnObj.GetComponent<TextMeshPro>().text = "+" + amountToAdd.ToString();
        // The near-instant shrink followed by a bounce back to scaleOutVal makes the tap pulse.
        transform.DOScale(scaleInVal, .01f);
        transform.DOScale(scaleOutVal, .5f).SetEase(Ease.OutBounce);
        spawnObj.transform.parent = transform;
        spawnObj.transform.localPosition = new Vector2(-.8f, 2);
        // The popup text rises to world y 1.5 and is destroyed when that finishes.
        spawnObj.transform.DOMoveY(1.5f,.7f).OnComplete(() => { Destroy(spawnObj); });
    }



}
