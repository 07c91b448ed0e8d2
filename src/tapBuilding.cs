/*
 * Pays coins for a tap on a building's collider. The amount is 30 + 20 × investmentMul, and it
 * floats up as text. The building scales to 0.75, then bounces back to 1.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class tapBuilding : MonoBehaviour


    {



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
            
        amountToAdd = (30) + (PlayerPrefs.GetInt("investmentMul") * 20);

        // For example, investmentMul 3 gives 30 + 60 = 90 coins.
        LifeBar.instance.setScore(amountToAdd , true);

            GameObject spawnObj = Instantiate(dataAssigner.instance.txtMeshPrefab);
            spawnObj.GetComponent<TextMeshPro>().text = "+" + amountToAdd.ToString();
            transform.DOScale(.75f, .01f);
            transform.DOScale(1, .5f).SetEase(Ease.OutBounce);
            // After parenting, the popup is placed 0.8 left and 2 up relative to the building, so
            // it scales and moves with it.
            spawnObj.transform.SetParent(transform);
            spawnObj.transform.localPosition = new Vector2(-.8f, 2);
            spawnObj.transform.DOMoveY(1.5f, .7f).OnComplete(() => { Destroy(spawnObj); });
        }
    }
