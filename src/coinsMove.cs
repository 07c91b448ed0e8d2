/*
 * Animates a coin. On enable it pops in with a bouncing scale, then flies along a two-point
 * Catmull-Rom path from position to destination. On arrival it hides, shakes and rescales the
 * destination sprite, plays a sound and snaps back to position. Coins share the static delay and
 * count, so coins enabled together launch staggered, and end fires after more than 10 landings.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using System;

public class coinsMove : MonoBehaviour {
    public GameObject destination;
    public int add;
    Vector3 randomDirection;
    public SpriteRenderer coindestination;
    public AudioSource CoinSound;
    /// <summary>
    /// Each OnEnable resets this to 0.1 and each coinanimation adds 0.1, so coins enabled in the
    /// same frame start after 0.1, 0.2, 0.3 s and so on.
    /// </summary>
    public static float delay;
    public int st;
    public int final;
    static bool check;
    public float time = 0.2f;
    private float radius = 2;
    public Transform position;
    public int total = 50;
    public bool isLastCoin;
    public GameObject parent;
    public UnityEvent end;
    /// <summary>
    /// Shared by all coins; endcoins fires the event once more than 10 coins have landed.
    /// </summary>
    static int count = 0;
    private Vector3[] path = new Vector3[2];
    void OnEnable()
    {
        transform.DOScale(Vector3.zero, 0f);

        transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.7f)
            .SetEase(Ease.OutBounce);
        check = false;
        delay = 0.1f;
        // The short Invoke lets every coin enabled this frame reset delay first, before any of
        // them adds to it.
        Invoke("coinanimation", 0.01f);
        GetComponent<SpriteRenderer>().enabled = true;

    }
  

    public void coinanimation()
    {

        float x = GetComponent<Transform>().position.x;
        float y = GetComponent<Transform>().position.y;
      
        randomDirection = new Vector3(UnityEngine.Random.Range(x - radius, x + radius), UnityEngine.Random.Range(y - radius, y + radius));
        path[0] = position.position;
        path[1] = destination.transform.position;
        // With time 0.2 the flight lasts 1.2 s.
        transform.DOPath(path, 1 + time, PathType.CatmullRom, PathMode.Sidescroller2D).SetEase(Ease.InQuad).OnComplete(Animation).SetDelay(delay);
        delay = delay + 0.1f;

    }
    void GoToDestination()
    {
        transform.DOMove(destination.transform.position, 0.1f+time).SetEase(Ease.InCirc).OnComplete(Animation);
    }

    void Animation()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        coindestination.transform.DOShakeScale(0.01f, 1, 10).OnComplete(destroy);
        check = true;
        CoinSound.Play();
        
    }
    IEnumerator latelevelcomplete(float time)
    {

        yield return new WaitForSeconds(time);

    }

    void destroy()
    {

        // On every frame of this tween the coin is snapped back to its start, and the last coin
        // deactivates parent. When the tween ends, the shared count is raised and endcoins is
        // checked one second later.
        coindestination.transform.DOScale(new Vector3(0.25f, 0.25f, 0.25f), 0.1f).SetEase(Ease.Linear).
            OnUpdate(() => {transform.position = position.position; if (isLastCoin) { parent.SetActive(false); }}).OnComplete(() => { count++; Invoke("endcoins", 1f); });
    }
    void endcoins()
    {
        if (count > 10)
        {
            count = 0;
        
            end.Invoke();
            
        }
    }
}
