/*
 * Every ElementTimerLimit seconds, spawns a pickup parented to the current era's scenery. Trigger
 * contacts with Water or Food objects destroy them and notify LifeBar.
 */
using UnityEngine;

public class elementsCollect : MonoBehaviour
{
    public Transform[] elements;
    public Transform earth;
    public ParticleSystem healParticle;
    public Transform insPoint1;
    public Transform insPoint2;
    Transform obj1, obj2;
    float instTimer;
    float timerLimit;
    void Start()
    {
        timerLimit = PlayerPrefs.GetFloat("ElementTimerLimit");
    }
    void Update()
    {
        instTimer += Time.deltaTime;
        if (instTimer >= timerLimit)
        {
            insObj();
            instTimer = 0;
        }
    }
    void insObj()
    {
        // Rounding a float from 1 to 2 yields 1 or 2, so index 0 or 1, and elements needs at least
        // two entries.
        int val = Mathf.RoundToInt(Random.Range(1f, 2f));

        // obj1 compares equal to null again once its object is destroyed, so that slot is refilled
        // first; otherwise the pickup spawns at insPoint2 and replaces the obj2 reference.
        if (obj1 == null)
        {
            obj1 = Instantiate(elements[val - 1], insPoint1.position, insPoint1.rotation);
            obj1.SetParent(dataAssigner.instance.earthForElements);
        }
        else
        {
            obj2 = Instantiate(elements[val - 1], insPoint2.position, insPoint2.rotation);
            obj2.SetParent(dataAssigner.instance.earthForElements);
        }
        if (timerLimit != PlayerPrefs.GetFloat("ElementTimerLimit"))
        {
            timerLimit = PlayerPrefs.GetFloat("ElementTimerLimit");
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Water"))
        {
            Destroy(col.gameObject);
            healParticle.Play();
            LifeBar.instance.waterBotle();
        }
        else if (col.gameObject.CompareTag("Food"))
        {
            Destroy(col.gameObject);
            LifeBar.instance.foodCollect();
            healParticle.Play();
        }

    }
}
