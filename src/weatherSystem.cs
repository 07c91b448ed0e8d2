/*
 * Fades the sky and ground sprites to match the current level, cycling every five levels. Each
 * method reads levelNo, takes it modulo 5, picks an outgoing and an incoming sprite, and fades
 * them with DOTween. Start applies the sky through the quick variant, then the ground. A flag
 * records whether a case matched, so unmatched remainders leave the sprites as they are. An unset
 * levelNo reads as 0, which counts as remainder 0.
 */
using DG.Tweening;
using UnityEngine;


public  class weatherSystem : MonoBehaviour
{
    private bool flagGround;
    private bool flagSky1;
    public SpriteRenderer img1;
    public SpriteRenderer img2;
    GameObject obj;
    public GameObject skyQuad;
    public SpriteRenderer skyBox1;
    public SpriteRenderer skyBox2;
    SpriteRenderer skyImg1;
    SpriteRenderer skyImg2;
    SpriteRenderer skyImg3;
    SpriteRenderer skyImg4;


    







    private void Start()
    {
        // The sky is set before the ground, and both run on the first frame.
        fadeSky1Inst();
        fade();
    }


    /// <summary>
    /// Each sky box has a root sprite and three children. The remainder picks which neighbouring
    /// pair swaps: the outgoing sprite fades to 0 and the incoming one to 1 over one second, in
    /// step on both boxes. For example, level 7 gives 7 % 5 = 2, so the roots fade out and child 0
    /// fades in. Remainder 3 matches no case, so nothing fades.
    /// </summary>
    public void fadeSky1()
    {

        int lvlNo = PlayerPrefs.GetInt("levelNo");


        if (lvlNo % 5 == 2)
        {

            skyImg1 = skyBox1;
            skyImg2 = skyBox1.transform.GetChild(0).GetComponent<SpriteRenderer>();
            skyImg3 = skyBox2;
            skyImg4 = skyBox2.transform.GetChild(0).GetComponent<SpriteRenderer>();
            flagSky1 = true;

        }
        else if (lvlNo % 5 == 4)
        {

            skyImg1 = skyBox1.transform.GetChild(0).GetComponent<SpriteRenderer>();
            skyImg2 = skyBox1.transform.GetChild(1).GetComponent<SpriteRenderer>();
            skyImg3 = skyBox2.transform.GetChild(0).GetComponent<SpriteRenderer>();
            skyImg4 = skyBox2.transform.GetChild(1).GetComponent<SpriteRenderer>();
            flagSky1 = true;

        }
        else if (lvlNo % 5 == 0)
        {

            skyImg1 = skyBox1.transform.GetChild(1).GetComponent<SpriteRenderer>();
            skyImg2 = skyBox1.transform.GetChild(2).GetComponent<SpriteRenderer>();
            skyImg3 = skyBox2.transform.GetChild(1).GetComponent<SpriteRenderer>();
            skyImg4 = skyBox2.transform.GetChild(2).GetComponent<SpriteRenderer>();
            flagSky1 = true;

        }
        else if (lvlNo % 5 == 1)
        {

            skyImg1 = skyBox1.transform.GetChild(2).GetComponent<SpriteRenderer>();
            skyImg2 = skyBox1;
            skyImg3 = skyBox2.transform.GetChild(2).GetComponent<SpriteRenderer>();
            skyImg4 = skyBox2;
            flagSky1 = true;

        }


        // The flag is set only by a matching case, so this guards against fading sprites left over
        // from an earlier call. It is cleared afterwards so the next call starts fresh.
        if (flagSky1)
        {

            skyImg1.DOFade(0, 1).SetEase(Ease.Linear);
            skyImg2.DOFade(1, 1).SetEase(Ease.Linear);
            skyImg3.DOFade(0, 1).SetEase(Ease.Linear);
            skyImg4.DOFade(1, 1).SetEase(Ease.Linear);

            flagSky1 = false;

        }

    }


    /// <summary>
    /// Uses the same mapping as fadeSky1, but the incoming sprites reach full opacity in 0.1 s
    /// instead of 1 s, so the opening sky appears almost at once.
    /// </summary>
    public void fadeSky1Inst()
    {

        int lvlNo = PlayerPrefs.GetInt("levelNo");


        if (lvlNo % 5 == 2)
        {

            skyImg1 = skyBox1;
            skyImg2 = skyBox1.transform.GetChild(0).GetComponent<SpriteRenderer>();
            skyImg3 = skyBox2;
            skyImg4 = skyBox2.transform.GetChild(0).GetComponent<SpriteRenderer>();
            flagSky1 = true;

        }
        else if (lvlNo % 5 == 4)
        {

            skyImg1 = skyBox1.transform.GetChild(0).GetComponent<SpriteRenderer>();
            skyImg2 = skyBox1.transform.GetChild(1).GetComponent<SpriteRenderer>();
            skyImg3 = skyBox2.transform.GetChild(0).GetComponent<SpriteRenderer>();
            skyImg4 = skyBox2.transform.GetChild(1).GetComponent<SpriteRenderer>();
            flagSky1 = true;

        }
        else if (lvlNo % 5 == 0)
        {

            skyImg1 = skyBox1.transform.GetChild(1).GetComponent<SpriteRenderer>();
            skyImg2 = skyBox1.transform.GetChild(2).GetComponent<SpriteRenderer>();
            skyImg3 = skyBox2.transform.GetChild(1).GetComponent<SpriteRenderer>();
            skyImg4 = skyBox2.transform.GetChild(2).GetComponent<SpriteRenderer>();
            flagSky1 = true;

        }
        else if (lvlNo % 5 == 1)
        {

            skyImg1 = skyBox1.transform.GetChild(2).GetComponent<SpriteRenderer>();
            skyImg2 = skyBox1;
            skyImg3 = skyBox2.transform.GetChild(2).GetComponent<SpriteRenderer>();
            skyImg4 = skyBox2;
            flagSky1 = true;

        }


        if (flagSky1)
        {

            skyImg1.DOFade(0, 1).SetEase(Ease.Linear);
            skyImg2.DOFade(1, .1f).SetEase(Ease.Linear);
            skyImg3.DOFade(0, 1).SetEase(Ease.Linear);
            skyImg4.DOFade(1, .1f).SetEase(Ease.Linear);

            flagSky1 = false;

        }

    }

    /// <summary>
    /// Cross-fades the ground sprites held in dataAssigner. Only remainders 4, 0 and 1 swap,
    /// stepping ground 0→1→2→0. For example, level 9 gives 9 % 5 = 4, so ground 0 fades out and
    /// ground 1 fades in. Remainders 2 and 3 leave the ground as it is.
    /// </summary>
    public void fade()
    {

        int lvlNo = PlayerPrefs.GetInt("levelNo");

        
        // In C# a negative levelNo gives a negative remainder, which matches no case.
        if ((lvlNo % 5) == 4)
        {
            // The public img1 and img2 fields are overwritten here, so any values set in the
            // Inspector do not survive this call when a case matches.
            img1 = dataAssigner.instance.grounds[0];
            img2 = dataAssigner.instance.grounds[1];
            flagGround = true;
        }else if ((lvlNo % 5) == 0)
        {
            img1 = dataAssigner.instance.grounds[1];
            img2 = dataAssigner.instance.grounds[2];
            flagGround = true;
        }
        else  if ((lvlNo % 5) == 1)
        {
            img1 = dataAssigner.instance.grounds[2];
            img2 = dataAssigner.instance.grounds[0];
            flagGround = true;
        }
         

        if (flagGround == true)
        {
            img1.DOFade(0, 1).SetEase(Ease.Linear);
            img2.DOFade(1, 1).SetEase(Ease.Linear);
            flagGround = false;
        }

    }



}
