/*
 * Fades an era's backdrop: the root sprite over 1 s, and every grandchild sprite under children 3
 * to 6 over the given time, while fadeOut also hides children 0 to 2. The object needs at least
 * seven children.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class spriteFadeEraStart : MonoBehaviour
{

    public int Id;
    public void fadeIn(float time)
    {
        // The root always takes 1 s; time applies only to the grandchildren.
        transform.GetComponent<SpriteRenderer>().DOFade(1, 1f).SetEase(Ease.Linear);

        for (int i = 3; i < 7; i++)
        {
            for (int j = 0; j < transform.GetChild(i).childCount; j++)
            {
                transform.GetChild(i).GetChild(j).GetComponent<SpriteRenderer>().DOFade(1, time);

            }
        }
    }
    public void fadeOut(float time)
    {
        transform.GetComponent<SpriteRenderer>().DOFade(0, 1f).SetEase(Ease.Linear);

        for (int i = 0; i < 7; i++)
        {
            if (i < 3)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                for (int j = 0; j < transform.GetChild(i).childCount; j++)
                {
                    transform.GetChild(i).GetChild(j).GetComponent<SpriteRenderer>().DOFade(0, time);

                }
            }
        }
    }


    void Awake()
    {
        // On the first load with Id 2 or 3, the era starts faded out and its era2 or era3 key is
        // set, so this runs only once.
        if (PlayerPrefs.GetInt("era2") == 0 && Id == 2)
        {
            fadeOut(.01f);
            PlayerPrefs.SetInt("era2", 1);


        }
        else if (PlayerPrefs.GetInt("era3") == 0 && Id == 3)
        {
            fadeOut(.01f);
            PlayerPrefs.SetInt("era3", 1);


        }


    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
