/*
 * Sets up the main scene from saved PlayerPrefs state. Awake publishes the static instance, writes
 * starting values on the first launch, and enables the era scenery and character sprites that
 * match the saved level. Start then resolves the Text and Image children of each upgrade panel and
 * fills them from saved values, with prices shortened by CurrencyToString. Afterwards other
 * scripts read earthForElements, and the TextAssigner methods raise one stored stat and refresh
 * its labels, which needs Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using System;

public class dataAssigner : MonoBehaviour
{
    public GameObject rateUsPanel;

    public GameObject welcmeScreen;

    public GameObject txtMeshPrefab;
    /// <summary>
    /// Assigned in Awake; elementsCollect reads instance.earthForElements through it, so a second
    /// dataAssigner in the scene would replace the reference.
    /// </summary>
    public static dataAssigner instance;
    public GameObject birdInsPrefab;
    public GameObject birdInsPrefab1;
    public Text earningRedColor;
    internal int birdMoney = 0;
    public ParticleSystem coinsParticle;
    public GameObject x2Img;
    public GameObject x3Img;
    public GameObject lvlProgGraph;
    /// <summary>
    /// bosters
    /// </summary>
    public Image boosterX2FillImg;
    public Image boosterX3FillImg;
    public Transform boosterX2;
    /// <summary>
    /// The internal Text and Image references are not set in the Inspector; getRefrences resolves
    /// them in Start from children of the matching public Transform.
    /// </summary>
    internal Text x2Timer;
    internal Image x2FillImg;
    public Transform boosterX3;
    internal Text x3Timer;
    internal Image x3FillImg;

    public Transform water;
    /// <summary>
    /// Each upgrade Transform shares one child layout: child 0 is the fill Image, child 1 the price
    /// Text, child 2 the value Text, so reordering those children breaks getRefrences.
    /// </summary>
    internal Text waterPriceText, waterText;
    internal Image waterFillProg;

    public Transform Energy;
    internal Image EnergyFillProg;
    internal Text EnergyPriceText, EnergyText;

    public Transform Protien;
    internal Image ProtienFillProg;
    internal Text ProtienPriceText, ProtienText;

    public Transform investment;
    internal Image investmentFillProg;
    internal Text investmentPriceText, investmentText;

    public Transform lvlBoost;
    internal Image lvlBoostFillProg;
    internal Text lvlBoostPriceText, lvlBoostText;

    public Transform jumpRate;
    internal Image jumpRateFillProg;
    internal Text jumpRatePriceText, jumpRateText;

    public Transform elements;
    internal Image elementsFillProg;
    internal Text elementsPriceText, elementsText;

    public Transform management;
    internal Image managementFillProg;
    internal Text managementPriceText, managementText;

    public Transform fatFree;
    internal Image fatFreeFillProg;
    internal Text fatPriceText, fatText;

    public GameObject beatHeart;
    /// <summary>
    /// Found in Awake from the first child of beatHeart, earlier than the other Text references.
    /// </summary>
    internal Text beatText;

    public Button lvlUpBtn;
    public GameObject lvlUpOffBtn;
    public GameObject lvlUpPanel;
    public Text lvlUpCollectScoreText;

    public GameObject jumpRateBtnObj;

    private float retVal;
    public SpriteRenderer[] grounds;
    public GameObject bonusBtn;
    public GameObject bonusPanel;
    public GameObject offlineBonusPanel;
    public Sprite[] charSlowSprites;
    public Transform[] eras;
    public GameObject[] writenAges;
    public SpriteRenderer[] char1SpritesRend;
    public Sprite[] char1Sprites;
    public Sprite[] char2Sprites;
    public Sprite[] char3Sprites;
    public Sprite[] char4Sprites;
    /// <summary>
    /// Set by erasOnOff to the active era's Transform; elementsCollect parents each spawned pickup
    /// to it, so the pickups move with that era's scenery.
    /// </summary>
    [HideInInspector]
    public Transform earthForElements;
    [HideInInspector]
    public int eraPosCounter;
    public GameObject scaleCollider;
    ulong myULong;
    int myInt;
    int res;
    [HideInInspector]
    public bool isBonusX2;
    [HideInInspector]
    public bool isLevelUpX2;
    [HideInInspector]
    public bool isOfflineX2;
    [HideInInspector]
    public bool isX2Counter;
    [HideInInspector]
    public bool isX3Counter;
    public MyGameAnalytis analytics;

    void Awake()
    {
        // oneTimeCall runs before erasOnOff so that a first launch already has levelNo seeded to
        // 1; otherwise GetInt returns 0, and a remainder of 0 would select era 3 instead of era 0.
        instance = this;
        oneTimeCall();
        erasOnOff();


        beatText = beatHeart.transform.GetChild(0).GetComponent<Text>();

    }
    /// <summary>
    /// Must run before any label is written: Start calls it first, and the TextAssigner methods use
    /// the references it fills.
    /// </summary>
    private void getRefrences()
    {
        x2FillImg = boosterX2.GetChild(0).GetComponent<Image>();
        x2Timer = boosterX2.GetChild(2).GetComponent<Text>();

        x3FillImg = boosterX3.GetChild(0).GetComponent<Image>();
        x3Timer = boosterX3.GetChild(2).GetComponent<Text>();

        waterFillProg = water.GetChild(0).GetComponent<Image>();
        waterPriceText = water.GetChild(1).GetComponent<Text>();
        waterText = water.GetChild(2).GetComponent<Text>();

        EnergyFillProg = Energy.GetChild(0).GetComponent<Image>();
        EnergyPriceText = Energy.GetChild(1).GetComponent<Text>();
        EnergyText = Energy.GetChild(2).GetComponent<Text>();

        ProtienFillProg = Protien.GetChild(0).GetComponent<Image>();
        ProtienPriceText = Protien.GetChild(1).GetComponent<Text>();
        ProtienText = Protien.GetChild(2).GetComponent<Text>();

        investmentFillProg = investment.GetChild(0).GetComponent<Image>();
        investmentPriceText = investment.GetChild(1).GetComponent<Text>();
        investmentText = investment.GetChild(2).GetComponent<Text>();

        elementsFillProg = elements.GetChild(0).GetComponent<Image>();
        elementsPriceText = elements.GetChild(1).GetComponent<Text>();
        elementsText = elements.GetChild(2).GetComponent<Text>();

        lvlBoostFillProg = lvlBoost.GetChild(0).GetComponent<Image>();
        lvlBoostPriceText = lvlBoost.GetChild(1).GetComponent<Text>();
        lvlBoostText = lvlBoost.GetChild(2).GetComponent<Text>();

        jumpRateFillProg = jumpRate.GetChild(0).GetComponent<Image>();
        jumpRatePriceText = jumpRate.GetChild(1).GetComponent<Text>();
        jumpRateText = jumpRate.GetChild(2).GetComponent<Text>();

        managementFillProg = management.GetChild(0).GetComponent<Image>();
        managementPriceText = management.GetChild(1).GetComponent<Text>();
        managementText = management.GetChild(2).GetComponent<Text>();

        fatFreeFillProg = fatFree.GetChild(0).GetComponent<Image>();
        fatPriceText = fatFree.GetChild(1).GetComponent<Text>();
        fatText = fatFree.GetChild(2).GetComponent<Text>();
    }

    void Start()
    {
        getRefrences();

        // Enables the investment scenery children and sets up the bonus button from the saved
        // counter before the labels are filled.
        investmentCheck();
        // Labels show the values seeded by oneTimeCall; prices go through CurrencyToString, so the
        // starting energyPrice of 100 shows as $100 and a levelBoostPrice of 1000 as $1.00K.
        EnergyText.text = PlayerPrefs.GetFloat("energyText") + " cal";
        EnergyPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("energyPrice"));

        ProtienText.text = PlayerPrefs.GetFloat("ProtienText") + " kDa";
        ProtienPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("ProtienPrice"));

        waterText.text = PlayerPrefs.GetFloat("waterText") + " Ltr";
        waterPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("waterPrice"));

        lvlBoostPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("levelBoostPrice"));
        lvlBoostText.text = "+" + PlayerPrefs.GetFloat("lvlBoostText") + "%";
        
        // The jump rate price slot shows the stored jumpRateText string, which starts as the
        // two-line level requirement, not a currency amount.
        jumpRatePriceText.text = PlayerPrefs.GetString("jumpRateText");
        jumpRateText.text = PlayerPrefs.GetFloat("fillMulInc") + "%";
        // managementText is stored in seconds; the seeded 900 shows as 15 Min.
        managementTimeSet(PlayerPrefs.GetFloat("managementText"), managementText);
        managementPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("managementPrice"));

        fatText.text = PlayerPrefs.GetInt("fatText") + "%";
        fatPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("fatPrice"));

        elementsPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("elementsPrice"));
        elementsText.text = "+" + PlayerPrefs.GetFloat("elementsText") + "%";

        investmentPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("investmentPrice"));
        investmentText.text = "+" + PlayerPrefs.GetFloat("investmentText") + "%";
    }

    void oneTimeCall()
    {
        print(PlayerPrefs.GetInt("isTutorial"));
        // OneTime reads 0 only while the profile has no such key yet, so this block writes the
        // starting values once per saved profile; the key is set to 1 as the last step.
        if (PlayerPrefs.GetInt("OneTime") == 0)
        {
            welcmeScreen.SetActive(true);
            // Requires LifeBar.instance to be assigned already when this Awake runs.
            LifeBar.instance.welcmeControlFlag = true;
            PlayerPrefs.SetString("ScoreD", 0.ToString());
            PlayerPrefs.SetFloat("x3Timer", 300f);
            PlayerPrefs.SetFloat("x2Timer", 60f);

            // The tick count is saved as a string because PlayerPrefs stores only int, float and
            // string, and a tick count does not fit in an int.
            PlayerPrefs.SetString("appCloseTime", System.DateTime.Now.Ticks.ToString());

            PlayerPrefs.SetFloat("fillValueLife", 0.55f);
            PlayerPrefs.SetFloat("runAnimSpeed", 1f);
            PlayerPrefs.SetInt("Distance", 0);
            PlayerPrefs.SetFloat("distanceSpeed", 0.07f);
            PlayerPrefs.SetFloat("earthSpeed", 2f);

            // speed
            PlayerPrefs.SetFloat("speedText", 5f);
            PlayerPrefs.SetInt("speedPrice", 10);

            // energy
            PlayerPrefs.SetInt("energyPrice", 100);
            PlayerPrefs.SetFloat("energyText", 5f);
            PlayerPrefs.SetInt("energyInc", 1);

            // protien
            PlayerPrefs.SetInt("protienPriceMul", 13);
            // ProtienPrice is the square of protienPriceMul: 13 * 13 = 169.
            PlayerPrefs.SetInt("ProtienPrice", PlayerPrefs.GetInt("protienPriceMul") * PlayerPrefs.GetInt("protienPriceMul"));
            PlayerPrefs.SetFloat("ProtienText", 1f);


            // Water
            PlayerPrefs.SetInt("waterPrice", 80);
            PlayerPrefs.SetFloat("waterText", 0.1f);
            PlayerPrefs.SetFloat("beatText", 72f);

            // levelBoost
            PlayerPrefs.SetFloat("lvlBoostText", 1f);
            PlayerPrefs.SetInt("levelBoostPrice", 1000);

            //JumpRate
            PlayerPrefs.SetInt("jumpRatePrice", 184000);
            PlayerPrefs.SetInt("priceRate", 0);

            //Management
            PlayerPrefs.SetFloat("managementText", 900);
            PlayerPrefs.SetInt("managementPrice", 55000);

            //FAT
            PlayerPrefs.SetInt("fatText", 20);
            PlayerPrefs.SetInt("fatPrice", 500000);
            PlayerPrefs.SetFloat("fillDecAmount", 0.00005f);
            PlayerPrefs.SetInt("jumpRateTextInt", 3);
            // The label reads "Required", a line break, then "level 4"; Start copies it into the
            // jump rate price Text.
            PlayerPrefs.SetString("jumpRateText", "Required \n level " + 4.ToString());
            PlayerPrefs.SetFloat("fillMulInc", 10f);
            PlayerPrefs.SetFloat("fillMul", 3f);

            //Bonus
            PlayerPrefs.SetInt("Bonus", 650);

            //Elements
            PlayerPrefs.SetFloat("ElementTimerLimit", 40f);
            PlayerPrefs.SetInt("elementsPrice", 800);
            PlayerPrefs.SetFloat("elementsText", 1f);

            //Investment
            PlayerPrefs.SetInt("investmentPrice", 1200);
            PlayerPrefs.SetInt("investmentInc", 600);
            PlayerPrefs.SetFloat("investmentText", 1f);
            PlayerPrefs.SetInt("investmentCounter", 0);
            PlayerPrefs.SetInt("investmentMul", 1);

            //LvlUp
            PlayerPrefs.SetInt("lvlUpCash", 250);
            PlayerPrefs.SetInt("lvlUpInc", 500);

            PlayerPrefs.SetInt("levelNo", 1);
            PlayerPrefs.SetFloat("fillValue", 100);
            PlayerPrefs.SetFloat("sliderMaxVal", 200);
            PlayerPrefs.SetInt("OneTime", 1);
        }
    }

    /// <summary>
    /// Undoes the first-run branch of oneTimeCall: hides the welcome screen and clears the LifeBar
    /// flag that branch set.
    /// </summary>
    public void closeWelcomePanel()
    {
        welcmeScreen.SetActive(false);
        LifeBar.instance.welcmeControlFlag = false;
    }

    void Update()
    {

    }

    public void playCoinParticles()
    {
        coinsParticle.Play();
    }

    /// <summary>
    /// Takes a duration in seconds. Up to 60 whole minutes it prints floored minutes, e.g. 900
    /// gives 15 Min and 3600 gives 60 Min; above that it prints unrounded hours, e.g. 7200 gives 2
    /// Hr and 3700 gives roughly 1.028 Hr with all float digits.
    /// </summary>
    public void managementTimeSet(float val, Text txt)
    {
        float minutes = Mathf.Floor(val / 60f);
        // Negative input is clamped so that it shows as 0 Min.
        if (minutes <= 0f)
        {
            minutes = 0f;
        }
        if (minutes <= 60f)
        {
            txt.text = minutes.ToString() + " Min";
        }
        else
        {
            float hours = val / 3600f;
            txt.text = hours.ToString() + " Hr";
        }

    }

    /// <summary>
    /// Shortens with M from one million and K from one thousand, keeping about three significant
    /// digits: 1500 gives 1.50K, 25000 gives 25.0K, 250000 gives 250K, 2500000 gives 2.50M. Below
    /// 1000 the plain float text is returned, e.g. 800 gives 800. Int arguments are converted to
    /// float first.
    /// </summary>
    public string CurrencyToString(float valueToConvert)
    {
        if (valueToConvert >= 1000000f)
        {
            valueToConvert /= 1000000f;
            if (valueToConvert >= 100f)
            {
                return valueToConvert.ToString("0") + "M";
            }
            else if (valueToConvert >= 10f)
            {
                return valueToConvert.ToString("0.0") + "M";
            }
            return valueToConvert.ToString("0.00") + "M";
        }
        else if (valueToConvert >= 1000f)
        {
            valueToConvert /= 1000f;
            if (valueToConvert >= 100f)
            {
                return valueToConvert.ToString("0") + "K";
            }
            else if (valueToConvert >= 10f)
            {
                return valueToConvert.ToString("0.0") + "K";
            }
            return valueToConvert.ToString("0.00") + "K";
        }
        return valueToConvert.ToString();
    }

    /// <summary>
    /// Adds 1 to the stored energy while it is at most 1600, so it stops at 1601, then rewrites
    /// both labels; the price is only read again here, not changed.
    /// </summary>
    public void energyTextAssigner()
    {
        if (PlayerPrefs.GetFloat("energyText") <= 1600f)
        {
            PlayerPrefs.SetFloat("energyText", PlayerPrefs.GetFloat("energyText") + 1f);
        }
        EnergyText.text = PlayerPrefs.GetFloat("energyText") + " cal";
        EnergyPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("energyPrice"));
    }

    /// <summary>
    /// Same pattern in steps of 0.5 from the seeded 1; the check lets one step pass 60, ending at
    /// 60.5.
    /// </summary>
    public void protienTextAssigner()
    {
        if (PlayerPrefs.GetFloat("ProtienText") <= 60f)
        {
            PlayerPrefs.SetFloat("ProtienText", PlayerPrefs.GetFloat("ProtienText") + 0.5f);
        }
        ProtienText.text = PlayerPrefs.GetFloat("ProtienText") + " kDa";
        ProtienPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("ProtienPrice"));
    }

    /// <summary>
    /// Below 40 the value grows by 0.1, and from 40 on by 40, e.g. 40 to 80 to 120. Repeated 0.1
    /// additions are inexact in float, so the switch can come just below or above 40; the f1 format
    /// shows one decimal in the label.
    /// </summary>
    public void waterTextAssigner()
    {
        if (PlayerPrefs.GetFloat("waterText") < 40f)
        {
            PlayerPrefs.SetFloat("waterText", PlayerPrefs.GetFloat("waterText") + 0.1f);
        }
        else if (PlayerPrefs.GetFloat("waterText") >= 40f)
        {
            PlayerPrefs.SetFloat("waterText", PlayerPrefs.GetFloat("waterText") + 40f);
        }
        waterText.text = PlayerPrefs.GetFloat("waterText").ToString("f1") + " Ltr";
        waterPriceText.text = "$" + CurrencyToString(PlayerPrefs.GetInt("waterPrice"));
    }

    /// <summary>
    /// Eras repeat in a 20-level cycle of about five levels each: remainder 1-5 -&gt; era 0, 6-10
    /// -&gt; era 1, 11-15 -&gt; era 2, 16-19 -&gt; era 3. A remainder of 0 (levels 20, 40, ...)
    /// falls into era 3: the era 0 check takes it too, but the era 3 branch after it overrides it.
    /// </summary>
    private void erasOnOff()
    {
        // levelNo is 1 after first-run seeding, which selects era 0.
        int lvlNo = PlayerPrefs.GetInt("levelNo");
        if (lvlNo % 20 <= 5)
        {

            // After any branch exactly one era and its matching age label are active, so eras and
            // writenAges need at least four entries.
            eras[0].gameObject.SetActive(true);
            eras[1].gameObject.SetActive(false);
            eras[2].gameObject.SetActive(false);
            eras[3].gameObject.SetActive(false);
            earthForElements = eras[0];
            writenAges[0].SetActive(true);
            writenAges[1].SetActive(false);
            writenAges[2].SetActive(false);
            writenAges[3].SetActive(false);
        }

        if (lvlNo % 20 > 5 && lvlNo % 20 <= 10)
        {
            eras[0].gameObject.SetActive(false);
            eras[1].gameObject.SetActive(true);
            eras[2].gameObject.SetActive(false);
            eras[3].gameObject.SetActive(false);
            earthForElements = eras[1];

            writenAges[0].SetActive(false);
            writenAges[1].SetActive(true);
            writenAges[2].SetActive(false);
            writenAges[3].SetActive(false);

            // Era 0 keeps the sprites the renderers already hold; the later eras copy 12 sprites
            // by index, so char1SpritesRend and each char sprite array need at least 12 entries.
            for (int i = 0; i < 12; i++)
            {
                char1SpritesRend[i].sprite = char2Sprites[i];
            }
        }
        else if (lvlNo % 20 > 10 && lvlNo % 20 <= 15)
        {
            eras[0].gameObject.SetActive(false);
            eras[1].gameObject.SetActive(false);
            eras[2].gameObject.SetActive(true);
            eras[3].gameObject.SetActive(false);
            earthForElements = eras[2];

            writenAges[0].SetActive(false);
            writenAges[1].SetActive(false);
            writenAges[2].SetActive(true);
            writenAges[3].SetActive(false);

            for (int i = 0; i < 12; i++)
            {
                char1SpritesRend[i].sprite = char3Sprites[i];
            }
        }
        else if (lvlNo % 20 > 15 || lvlNo % 20 == 0)
        {
            eras[0].gameObject.SetActive(false);
            eras[1].gameObject.SetActive(false);
            eras[2].gameObject.SetActive(false);
            eras[3].gameObject.SetActive(true);
            earthForElements = eras[3];
            writenAges[0].SetActive(false);
            writenAges[1].SetActive(false);
            writenAges[2].SetActive(false);
            writenAges[3].SetActive(true);
            for (int i = 0; i < 12; i++)
            {
                char1SpritesRend[i].sprite = char4Sprites[i];
            }
        }
    }

    /// <summary>
    /// Shows the bonus button only once bonusFirstAnim is 1. The first time, while bonusEraActive
    /// is still 0, the scale is reset to zero so DOScale pops the button in with a one-second
    /// bounce; the flag then stays 1, so later calls tween from the current scale.
    /// </summary>
    void bonusActive()
    {
        if (PlayerPrefs.GetInt("bonusFirstAnim") == 1)
        {
            bonusBtn.SetActive(true);

            if(PlayerPrefs.GetInt("bonusEraActive") == 0)
            {
                bonusBtn.transform.localScale = Vector3.zero;
            }
            bonusBtn.transform.DOScale(1f, 1f).SetEase(Ease.OutBounce);

            PlayerPrefs.SetInt("bonusEraActive", 1);
        }
    }

    /// <summary>
    /// Each era owns three counter values: era k shows children 0 to n-1 of eras[k] for a counter
    /// of 3k+n, with n from 1 to 3, and a counter of 12 or more shows all three. At level 7 (era 1)
    /// a counter of 5 enables children 0 and 1 of eras[1], while a counter of 2 matches nothing.
    /// Children are only switched on here, never off.
    /// </summary>
    public void investmentCheck()
    {
        int lvlNo = PlayerPrefs.GetInt("levelNo");
        int counterEra = PlayerPrefs.GetInt("investmentCounter");

        // A counter of 0 hides the bonus button; any other value hands over to bonusActive.
        if (counterEra == 0)
            bonusBtn.SetActive(false);
        else
            bonusActive();

        // As in erasOnOff, a remainder of 0 is handled by the era 3 branch.
        if (lvlNo % 20 <= 5 && lvlNo % 20 >= 1)
        {
            if (counterEra == 1)
            {
                eras[0].GetChild(0).gameObject.SetActive(true);
            }
            else if (counterEra == 2)
            {
                eras[0].GetChild(0).gameObject.SetActive(true);
                eras[0].GetChild(1).gameObject.SetActive(true);
            }
            else if (counterEra == 3 || counterEra >= 12)
            {
                eras[0].GetChild(0).gameObject.SetActive(true);
                eras[0].GetChild(1).gameObject.SetActive(true);
                eras[0].GetChild(2).gameObject.SetActive(true);
            }
        }
        else if (lvlNo % 20 > 5 && lvlNo % 20 <= 10)
        {
            if (counterEra == 4)
            {
                eras[1].GetChild(0).gameObject.SetActive(true);
            }
            else if (counterEra == 5)
            {
                eras[1].GetChild(0).gameObject.SetActive(true);
                eras[1].GetChild(1).gameObject.SetActive(true);
            }
            else if (counterEra == 6 || counterEra >= 12)
            {
                eras[1].GetChild(0).gameObject.SetActive(true);
                eras[1].GetChild(1).gameObject.SetActive(true);
                eras[1].GetChild(2).gameObject.SetActive(true);
            }
        }
        else if (lvlNo % 20 > 10 && lvlNo % 20 <= 15)
        {
            if (counterEra == 7)
            {
                eras[2].GetChild(0).gameObject.SetActive(true);
            }
            else if (counterEra == 8)
            {
                eras[2].GetChild(0).gameObject.SetActive(true);
                eras[2].GetChild(1).gameObject.SetActive(true);
            }
            else if (counterEra == 9 || counterEra >= 12)
            {
                eras[2].GetChild(0).gameObject.SetActive(true);
                eras[2].GetChild(1).gameObject.SetActive(true);
                eras[2].GetChild(2).gameObject.SetActive(true);
            }
        }
        else if (lvlNo % 20 > 15 || lvlNo % 20 == 0)
        {
            if (counterEra == 10)
            {
                eras[3].GetChild(0).gameObject.SetActive(true);
            }
            else if (counterEra == 11)
            {
                eras[3].GetChild(0).gameObject.SetActive(true);
                eras[3].GetChild(1).gameObject.SetActive(true);
            }
            else if (counterEra == 12 || counterEra >= 12)
            {
                eras[3].GetChild(0).gameObject.SetActive(true);
                eras[3].GetChild(1).gameObject.SetActive(true);
                eras[3].GetChild(2).gameObject.SetActive(true);
            }
        }
    }

}
