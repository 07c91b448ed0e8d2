/*
 * Flies UI coins along a curved path to a destination, then pulses the destination icon, plays a
 * sound and fires end once more than ten coins have landed. Each coin runs OnEnable,
 * coinanimation, Animation, destroy and endcoins in turn. The static delay and count are shared by
 * all instances: delay staggers the starts and count tallies the arrivals.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class CoinsAnimation : MonoBehaviour
{

    public GameObject destination;
    public int add;
    public float time = .2f;
    Vector3 randomDirection;
    private float radius = 50f;
    public int total = 50;
    Vector3[] path = new Vector3[2];
    public Image coindestination;
    public AudioSource CoinSound;

    public static float delay;
    public int st;
    public int final;

    private static int count=0;
    private static bool check;


    public RectTransform position;
    public UnityEngine.Events.UnityEvent end;


    private void OnEnable()
    {


        transform.gameObject.transform.DOScale(Vector3.zero, 0f);
        transform.gameObject.transform.DOScale(Vector3.one, .5f).SetEase(Ease.OutBounce);
        check = false;
        // Reset to 0.1 s on each enable; each coinanimation then reads it and adds 0.1, so coins
        // scheduled together start at 0.1, 0.2, 0.3 s and so on.
        delay = 0.1f;
        Invoke("coinanimation", 0.01f);
        GetComponent<Image>().enabled=true;
    }
    public void coinanimation()
    {
       
        float xm = GetComponent<RectTransform>().position.x;
        float ym = GetComponent<RectTransform>().position.y;
        // A random point within 50 units of the coin on each axis is the first path point, so each
        // coin curves differently; the flight lasts 1 + time, which is 1.2 s by default.
        randomDirection = new Vector3(Random.Range(xm - radius, xm + radius), Random.Range(ym - radius, ym + radius));
        path[0] = randomDirection;
        path[1] = destination.transform.position;
        transform.DOPath(path, 1.0f + time, PathType.CatmullRom, PathMode.Sidescroller2D, 10).SetDelay(delay).SetEase(Ease.InQuad).OnComplete(Animation);
        delay += 0.1f;
    }



    void GoToDestination()
    {
        transform.DOMove(destination.transform.position, 0.1f + time).SetEase(Ease.InCirc).OnComplete(Animation);
    }

    private void Animation()
    {

        GetComponent<Image>().enabled = false;

        coindestination.transform.DOShakeScale(0.01f, 1, 10, 90, true).OnComplete(destroy);

        check = true;
       CoinSound.Play();



    }
    IEnumerator latelevelcomplete(float time)
    {
        yield return new WaitForSeconds(time);
   
    }


    void destroy()
    {
        // count rises once per coin, when this 0.1 s tween completes, not on each of its frames.
        coindestination.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.Linear).OnUpdate(() => {

            coindestination.gameObject.GetComponent<RectTransform>().DOAnchorPos(position.anchoredPosition, 0);
        }).OnComplete(() => {

            count++;

            Invoke("endcoins", 1f);
        });

    }

    void endcoins()
    {

        // Every landed coin schedules this check; the first one run after the eleventh landing
        // resets the tally and fires end.
        if (count > 10)
        {
            count = 0;
            end.Invoke();
        }
    }
}
