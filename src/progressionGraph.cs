/*
 * Fills three progress bars on a graph panel as levels are passed and reveals a tap-to-continue
 * prompt. Each enable fades in the panel, takes child 3 as the prompt and runs checkProgression.
 * OnDisable hides and resets the prompt so the next showing starts over.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class progressionGraph : MonoBehaviour
{
    private GameObject tapToCont;

    void OnEnable()
    {

        
        transform.GetComponent<Image>().DOFade(1, 1f);
        tapToCont = transform.GetChild(3).gameObject;
        checkProgression();
    }

    void tapToContinue()
    {
        tapToCont.SetActive(true);
        tapToCont.GetComponent<Animation>().enabled = true;
    }

     void checkProgression()
     {

        int lvlNo = PlayerPrefs.GetInt("levelNo");

        // A bar animates over 2 s only when levelNo equals its threshold exactly (6, 11 or 16) and
        // its ProgN key is still 0; once the key is 1, the bar fills almost instantly. For
        // example, at level 11 with Prog1 already set, bar 0 snaps full and bar 1 animates.
        if (PlayerPrefs.GetInt("Prog1")==0 && lvlNo==6 )
        {
            transform.GetChild(0).GetComponent<Image>().DOFillAmount(1,2f).OnComplete(tapToContinue);
            PlayerPrefs.SetInt("Prog1", 1);
            Debug.Log("doFill");
        }
        else if (PlayerPrefs.GetInt("Prog1") == 1)
        {
            transform.GetChild(0).GetComponent<Image>().DOFillAmount(1,.01f);

        }
        if (PlayerPrefs.GetInt("Prog2") == 0 && lvlNo == 11)
        {
            transform.GetChild(1).GetComponent<Image>().DOFillAmount(1, 2f).OnComplete(tapToContinue);
            PlayerPrefs.SetInt("Prog2", 1);
        }
        else if (PlayerPrefs.GetInt("Prog2") == 1)
        {
            transform.GetChild(1).GetComponent<Image>().DOFillAmount(1, .01f);

        }
        if (PlayerPrefs.GetInt("Prog3") == 0 && lvlNo == 16)
        {
            transform.GetChild(2).GetComponent<Image>().DOFillAmount(1, 2f).OnComplete(tapToContinue);
            PlayerPrefs.SetInt("Prog3", 1);
        }
        else if (PlayerPrefs.GetInt("Prog3") == 1)
        {
            transform.GetChild(2).GetComponent<Image>().DOFillAmount(1, .01f);

        }

        if(lvlNo>20)
        {
            tapToContinue();
        }

    }
   
    void OnDisable()
    {
       tapToCont.transform.localScale = Vector3.one;
        tapToCont.SetActive(false);
        tapToCont.GetComponent<Animation>().enabled = false;
    }

}
