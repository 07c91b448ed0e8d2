/*
 * Shows a set of upgrade sprites once they are owned, tracked in PlayerPrefs per era and Lvlid.
 * Awake snaps the children to full scale if the upgrade was already recorded. OnEnable records an
 * unrecorded upgrade and bounces its children in over 1 s. The other helpers fade or scale every
 * direct child, and each child needs a SpriteRenderer for the fades.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class spriteFade : MonoBehaviour
{
    /// <summary>
    /// Lvlid and eraNum supply the Upg and Era numbers of the key and are never changed here.
    /// </summary>
    public int Lvlid;
    public int eraNum;
    /// <summary>
    /// Awake runs before the first OnEnable: an upgrade bought before shows at once, and one
    /// first recorded by that OnEnable scales in there.
    /// </summary>
    void Awake()
    {
        fadeInOnActive();
    }

    private void OnEnable()
    {
        // Runs on every enable, but once the key is 1 no branch matches, so the bounce plays only
        // the first time.
        fadeInOnInvestment();
    }

    /// <summary>
    /// With eraNum and Lvlid fixed, at most one branch can match, so each instance reads and writes
    /// a single key.
    /// </summary>
    void fadeInOnInvestment()
    {
            // The key "Era{eraNum}Upg{Lvlid}" is set and the children scale in, for example era 2
            // and Lvlid 3 set "Era2Upg3". Eras outside 1–4 or ids outside 1–3 change nothing.
            if (eraNum == 1 && PlayerPrefs.GetInt("Era1Upg1") == 0 && Lvlid == 1)
            {
               // Because 1 is written first, a later Awake after a reload takes the instant path
               // in fadeInOnActive.
               PlayerPrefs.SetInt("Era1Upg1", 1);
               scaleIn(1f);

        }

        else if (eraNum == 1 && PlayerPrefs.GetInt("Era1Upg2") == 0 && Lvlid == 2)
        {
            PlayerPrefs.SetInt("Era1Upg2", 1);
            scaleIn(1f);

        }
        else if (eraNum == 1 && PlayerPrefs.GetInt("Era1Upg3") == 0 && Lvlid == 3)
        {
            PlayerPrefs.SetInt("Era1Upg3", 1);
            scaleIn(1f);

        }
            //era2
        else if (eraNum == 2 && PlayerPrefs.GetInt("Era2Upg1") == 0 && Lvlid == 1)
        {
            PlayerPrefs.SetInt("Era2Upg1", 1);
            scaleIn(1f);

        }
        else if (eraNum == 2 && PlayerPrefs.GetInt("Era2Upg2") == 0 && Lvlid == 2)
        {
            PlayerPrefs.SetInt("Era2Upg2", 1);
            scaleIn(1f);

        }
        else if (eraNum == 2 && PlayerPrefs.GetInt("Era2Upg3") == 0 && Lvlid == 3)
        {
            PlayerPrefs.SetInt("Era2Upg3", 1);
            scaleIn(1f);

        }

            //era3
            else if (eraNum == 3 && PlayerPrefs.GetInt("Era3Upg1") == 0 && Lvlid == 1)
            {
               PlayerPrefs.SetInt("Era3Upg1", 1);
               scaleIn(1f);

        }

        else if (eraNum == 3 && PlayerPrefs.GetInt("Era3Upg2") == 0 && Lvlid == 2)
        {
           PlayerPrefs.SetInt("Era3Upg2", 1);
           scaleIn(1f);

        }
        else if (eraNum == 3 && PlayerPrefs.GetInt("Era3Upg3") == 0 && Lvlid == 3)
        {
            PlayerPrefs.SetInt("Era3Upg3", 1);
            scaleIn(1f);

        }
            //Era4
            else if (eraNum == 4 && PlayerPrefs.GetInt("Era4Upg1") == 0 && Lvlid == 1)
            {
               PlayerPrefs.SetInt("Era4Upg1", 1);
               scaleIn(1f);

        }
        else if (eraNum == 4 && PlayerPrefs.GetInt("Era4Upg2") == 0 && Lvlid == 2)
        {
           PlayerPrefs.SetInt("Era4Upg2", 1);
           scaleIn(1f);

        }
        else if (eraNum == 4 && PlayerPrefs.GetInt("Era4Upg3") == 0 && Lvlid == 3)
        {
            PlayerPrefs.SetInt("Era4Upg3", 1);
            scaleIn(1f);

        }



    }

    /// <summary>
    /// Works as a read-only mirror of fadeInOnInvestment: it matches the same key only when the key
    /// is already 1, and it never writes. Children of an upgrade not yet recorded keep their
    /// current scale.
    /// </summary>
    void fadeInOnActive()
    {
        //Era1
        if (eraNum == 1 && PlayerPrefs.GetInt("Era1Upg1") == 1 && Lvlid == 1)
        {
            // A 0.001 s tween with the default ease puts the children at full scale almost at
            // once, without the bounce.
            scaleInActive(0.001f);

        }
        else if (eraNum == 1 && PlayerPrefs.GetInt("Era1Upg2") == 1 && Lvlid == 2)
        {
            scaleInActive(0.001f);

        }
        else if (eraNum == 1 && PlayerPrefs.GetInt("Era1Upg3") == 1 && Lvlid == 3)
        {
            scaleInActive(0.001f);

        }
            //era2
        else if (eraNum == 2 && PlayerPrefs.GetInt("Era2Upg1") == 1 && Lvlid == 1)
            {
                scaleInActive(0.001f);

            }
            else if (eraNum == 2 && PlayerPrefs.GetInt("Era2Upg2") == 1 && Lvlid == 2)
        {
            scaleInActive(0.001f);

        }
        else if (eraNum == 2 && PlayerPrefs.GetInt("Era2Upg3") == 1 && Lvlid == 3)
        {
            scaleInActive(0.001f);

        }

            //era3
            else if (eraNum == 3 && PlayerPrefs.GetInt("Era3Upg1") == 1 && Lvlid == 1)
            {
                scaleInActive(0.001f);

            }

        else if (eraNum == 3 && PlayerPrefs.GetInt("Era3Upg2") == 1 && Lvlid == 2)
        {
            scaleInActive(0.001f);

        }
        else if (eraNum == 3 && PlayerPrefs.GetInt("Era3Upg3") == 1 && Lvlid == 3)
        {
            scaleInActive(0.001f);

        }
            //Era4
            else if (eraNum == 4 && PlayerPrefs.GetInt("Era4Upg1") == 1 && Lvlid == 1)
            {
                scaleInActive(0.001f);

            }
        else if (eraNum == 4 && PlayerPrefs.GetInt("Era4Upg2") == 1 && Lvlid == 2)
        {
            scaleInActive(0.001f);

        }
        else if (eraNum == 4 && PlayerPrefs.GetInt("Era4Upg3") == 1 && Lvlid == 3)
        {
            scaleInActive(0.001f);

        }
    }

    /// <summary>
    /// Tweens the alpha of each direct child's SpriteRenderer to 0 linearly; fadeIn below does the
    /// same toward 1.
    /// </summary>
    public void fadeOut(float time)
    {
        // Only direct children are touched; grandchildren keep their alpha.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<SpriteRenderer>().DOFade(0, time).SetEase(Ease.Linear);
        }
    }

    void fadeIn(float time)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<SpriteRenderer>().DOFade(1, time).SetEase(Ease.Linear);
        }
    }

    /// <summary>
    /// Shrinks each direct child to 0.01 over time with DOTween's default ease.
    /// </summary>
    void scaleOut(float time)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).transform.DOScale(0.01f, time);
    
        }
    }

    /// <summary>
    /// Grows each direct child to scale 1 with an OutBounce ease; this is the first-time animation.
    /// </summary>
    void scaleIn(float time)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).transform.DOScale(1f, time).SetEase(Ease.OutBounce);

        }
    }
    /// <summary>
    /// Same target as scaleIn but without the bounce ease; Awake uses it for upgrades already
    /// recorded.
    /// </summary>
    void scaleInActive(float time)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).transform.DOScale(1f, time);

        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
