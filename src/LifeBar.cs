/*
 * Keeps a runner's life bar, held as the fill amount of the Image on the same object, and ties
 * score, distance and a shop of timed upgrades to it. Each FixedUpdate drains or refills the fill
 * according to the active effects (protein, energy, water, management), maps it to the character's
 * pose, animator flags and position, and accrues score and distance from it. Update refreshes the
 * shop's progress fills and their pulse animations. The purchase handlers spend score, raise the
 * stored prices in PlayerPrefs and start countdown timers. State loads from PlayerPrefs in Start
 * and is written back every LateUpdate, and welcmeControlFlag pauses both per-frame loops.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LifeBar : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can use it from their own Start onward.
    /// </summary>
    public static LifeBar instance;

    /// <summary>
    /// Shows score formatted by valueToDollars; its Animation component is played whenever a
    /// purchase is short of money, and FixedUpdate tints the text red while that animation runs.
    /// </summary>
    public Text scoreText;
    public Text distanceText;
    /// <summary>
    /// Popup holding a Text child component on the same object; setScore writes "+value" into it.
    /// </summary>
    public GameObject scoreAddText;

    EarthRotation earth;
    public weatherSystem weather;
    public levelBar lvlBar;

    /// <summary>
    /// Must carry an Animator and have a ParticleSystem on its first child, both fetched in Start.
    /// </summary>
    public GameObject char1;

    public GameObject pointingArrow;

    internal scrolBarControl tutScrol;

    /// <summary>
    /// Kept as a double and persisted as a string under "ScoreD", since PlayerPrefs has no double
    /// setter.
    /// </summary>
    double score;
    Image LifeFillImg;
    /// <summary>
    /// Each timer counts down in seconds while its effect is on; the effect ends once the timer
    /// reaches 0.5 or less, not 0.
    /// </summary>
    float fillValue, protienTimer = 30f, energyTimer = 30f, waterTimer = 30f;
    Animator playerAnimator;
    int distance;
    /// <summary>
    /// Grows every physics step; once it reaches 1 the whole-metre distance counter advances and it
    /// resets to 0.
    /// </summary>
    float testDistance = 0f;
    float testScore = 0f;
    bool isBoostPressedX2, isBoostPressedX3, isChar1 = false, isChar2 = false, isProtienPressed = false, isEnergyPressed = false;
    bool isWaterPressed = false;
    int beat;
    /// <summary>
    /// Heart beat shown on screen: it climbs 1 per second, resets to 72 on water, and at 100 or
    /// more it drains the fill slightly.
    /// </summary>
    float testBeat = 0.0f;
    int priceJumpRate;

    /// <summary>
    /// Both start at 1 and are set by EnergyPressed; they are read only while isEnergyPressed is
    /// true.
    /// </summary>
    float energyPressedMultiplier = 1f, energyPressedDisMul = 1f;
    public float distanceSpeed = 1.45f;

    bool isManagementPressed = false;
    /// <summary>
    /// dist stays 0 until distance reaches 1000, after which the distance label switches from
    /// metres to kilometres.
    /// </summary>
    float managementTime, fillDecAmount, dist, speedMul;

    float bonusTimer, fillMul;
    float boostTimer, boostTimerX3;

    internal bool isTutorial;
    internal bool fillControlForTutorial;
    internal bool welcmeControlFlag;

    /// <summary>
    /// Seconds since the last energy and protein purchase; ProgFillImgs turns them into the
    /// readiness fills.
    /// </summary>
    float scoreInc = 0f, energyParam, protienParam;
    
    Sprite fastFaceShow;
    bool controlSlowSprite = false;

    /// <summary>
    /// Taken from a template object's color in getValues; the template is then hidden.
    /// </summary>
    Color redColor;
    Color initialColor;
    bool stopScore = false;
    float x2Limit, x3Limit;

    /// <summary>
    /// Cooldown before investment is allowed again; it only counts down while levelNo is 20 or
    /// less.
    /// </summary>
    float investmentTimer;
    bool isAllowInvestment;

    ParticleSystem runParticles;

    #region Start()
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // LifeFillImg must be fetched before getValues, which writes the saved fill into it.
        tutScrol = FindObjectOfType<scrolBarControl>();
        runParticles = char1.transform.GetChild(0).GetComponent<ParticleSystem>();
        earth = FindObjectOfType<EarthRotation>();
        LifeFillImg = GetComponent<Image>();
        getValues();

        checkTutrial();

        x2Limit = 60f;
        x3Limit = 300f;
        // With the 14 s and 15 s scales in ProgFillImgs, these starting values make protein ready
        // after about 2 s and energy after about 12 s of fill below 0.74.
        energyParam = 2f;
        protienParam = 13f;
    }

    void getValues()
    {
        initialColor = scoreText.color;
        redColor = dataAssigner.instance.earningRedColor.color;
        dataAssigner.instance.earningRedColor.gameObject.SetActive(false);
        playerAnimator = char1.GetComponent<Animator>();

        // Missing PlayerPrefs float and int keys read as 0, so a fresh save starts with no score
        // multiplier, speed or drain until those keys are written elsewhere.
        fillMul = PlayerPrefs.GetFloat("fillMul");
        // "ScoreD" must hold a number parseable in the current culture; saveValLifeBar writes it
        // with score.ToString() in that same culture.
        score = double.Parse(PlayerPrefs.GetString("ScoreD"));
        scoreText.text = valueToDollars(score);
        distance = PlayerPrefs.GetInt("Distance");
        distanceSpeed = PlayerPrefs.GetFloat("distanceSpeed");
        fillValue = PlayerPrefs.GetFloat("fillValueLife");
        LifeFillImg.fillAmount = fillValue;
        // Beat falls back to 72, the same resting value that water purchases reset it to.
        testBeat = PlayerPrefs.GetFloat("beatText", 72f);
        dataAssigner.instance.beatText.text = testBeat.ToString("0");
        priceJumpRate = PlayerPrefs.GetInt("priceRate");
        fillDecAmount = PlayerPrefs.GetFloat("fillDecAmount");
        managementTime = PlayerPrefs.GetFloat("managementTime");
    }

    /// <summary>
    /// Full bar returns 0.4, half bar 0.2.
    /// </summary>
    public float GetLifeFillimg()
    {
        return LifeFillImg.fillAmount / 2.5f;
    }
    /// <summary>
    /// A stored "isTutorial" of 0 means the tutorial runs, with investment locked for the first 60
    /// s.
    /// </summary>
    public void checkTutrial()
    {
        if (PlayerPrefs.GetInt("isTutorial") == 0)
        {
            investmentTimer = 60f;
            isTutorial = true;
        }
        else
        {
            isTutorial = false;
        }
    }


    #endregion

    #region Update()

    // Update is called once per frame
    void Update()
    {
        // While the welcome flag is set, neither the shop fills nor their pulse animations update.
        if (!welcmeControlFlag)
        {
            ProgFillImgs();
            OnAnimationsBtns();
        }
    }

    public double getScore
    {
        get
        {
            return score;
        }
    }

    /// <summary>
    /// Animates the score up by value over 1 s, ignoring timeScale. The lambda adds only the step
    /// the tween has made, so income and purchases during the tween are kept. flag set to true
    /// hides the "+value" popup.
    /// </summary>
    public void setScore(int value, bool flag = false)
    {
        if (!flag)
        {
            scoreAddText.SetActive(true);
        }
        // The text is set even when the popup stays hidden, so it always shows the last amount.
        scoreAddText.GetComponent<Text>().text = "+" + (value).ToString();
        double added = 0;
        DOTween.To(() => added, st => { score += st - added; added = st; }, value, 1).SetEase(Ease.Linear).OnUpdate(() =>
        {
            scoreText.text = valueToDollars(score);

        }).OnComplete(() => {
        }).SetUpdate(true);

    }

    #endregion

    #region FixedUpdate()

    private void FixedUpdate()
    {
        // Time.deltaTime read inside FixedUpdate gives the fixed step, but most fill changes below
        // are flat amounts per step, so their speed per second follows the fixed timestep setting.
        if (!welcmeControlFlag)
        {
            // Investment lock applies only to the first 20 levels; above that it is always open.
            if (PlayerPrefs.GetInt("levelNo") <= 20)
            {
                if (investmentTimer > 0)
                {
                    investmentTimer -= Time.deltaTime;
                    isAllowInvestment = false;
                }
                else
                {
                    isAllowInvestment = true;
                }
            }
            else
            {
                isAllowInvestment = true;
            }
            //************* Run Particles
            if (LifeFillImg.fillAmount >= 0.7f)
            {
                runParticles.Play();
            }
            else
            {
                runParticles.Stop();
            }
            // Overrides the stop above for the middle band: between 0.2 and 0.7, particles run
            // only while protein is active.
            if (LifeFillImg.fillAmount < 0.7f && LifeFillImg.fillAmount > 0.2f)
            {
                if (isProtienPressed)
                    runParticles.Play();
                else
                    runParticles.Stop();
            }
            //********* *Run Particles
            float testFill = LifeFillImg.fillAmount;
            // Three fill bands: below 0.2 tilts to -10 and plays Tired, 0.2 to 0.6 tilts to -8 and
            // plays Idle, above 0.6 stands upright and plays Fast.
            if (testFill < 0.2f)
            {
                char1.transform.eulerAngles = new Vector3(char1.transform.eulerAngles.x, char1.transform.eulerAngles.y, -10f);

                playerAnimator.SetBool("Tired", true);
                // controlSlowSprite makes the slow face swap happen once when entering the low
                // band; the middle band swaps back to the fast face and clears it.
                if (controlSlowSprite == false)
                {
                    controlSlowSprite = true;
                    dataAssigner.instance.char1SpritesRend[0].sprite = slowPassSprite();
                }
                playerAnimator.SetBool("Idle", false);
                playerAnimator.SetBool("Fast", false);

            }
            else if (testFill >= 0.2f && testFill <= 0.6f)
            {
                char1.transform.eulerAngles = new Vector3(char1.transform.eulerAngles.x, char1.transform.eulerAngles.y, -8f);

                if (controlSlowSprite == true)
                {
                    dataAssigner.instance.char1SpritesRend[0].sprite = FastPassSprite();
                    controlSlowSprite = false;
                }
                playerAnimator.SetBool("Tired", false);
                playerAnimator.SetBool("Idle", true);
                playerAnimator.SetBool("Fast", false);
            }
            else if (testFill > 0.6f)
            {
                char1.transform.eulerAngles = new Vector3(char1.transform.eulerAngles.x, char1.transform.eulerAngles.y, 0f);
                playerAnimator.SetBool("Tired", false);
                playerAnimator.SetBool("Idle", false);
                playerAnimator.SetBool("Fast", true);
            }

            // Beat rises only when management and water are both off, and stops once it passes
            // 130.
            if (PlayerPrefs.GetInt("isManagementPressed") != 1)
            {
                if (testBeat <= 130f)
                {
                    if (!isWaterPressed)
                    {
                        testBeat += 1 * Time.deltaTime;
                        dataAssigner.instance.beatText.text = (testBeat).ToString("0");
                    }
                }
            }

            // i maps fill 0–0.5 onto 0–1 and t maps 0.5–1 onto 0–1, so height and arrow follow a
            // rise then a fall; at fill 0.25, i=0.5 gives character y -0.16 and arrow y 113.5, and
            // at 0.5 the arrow peaks at 147.
            float i = 2f * LifeFillImg.fillAmount;
            float t = 2f * LifeFillImg.fillAmount - 1f;

            if (LifeFillImg.fillAmount <= 0.5f)
            {
                char1.transform.position = new Vector3(char1.transform.position.x, Mathf.Lerp(-0.35f, 0.03f, i), 0f);
                pointingArrow.GetComponent<RectTransform>().localPosition = new Vector2(pointingArrow.GetComponent<RectTransform>().localPosition.x, Mathf.Lerp(80f, 147f, i));
            }
            else if (LifeFillImg.fillAmount > 0.5f)
            {
                char1.transform.position = new Vector3(char1.transform.position.x, Mathf.Lerp(0.05f, -0.5f, t), 0f);
                pointingArrow.GetComponent<RectTransform>().localPosition = new Vector2(pointingArrow.GetComponent<RectTransform>().localPosition.x, Mathf.Lerp(147f, 80f, t));
            }
            // Only x is replaced here, keeping the y just set: fill 0 puts the arrow at 400, fill
            // 1 at -400, and its tilt runs from -6 to 6 degrees.
            pointingArrow.GetComponent<RectTransform>().localPosition = new Vector2(Mathf.Lerp(400f, -400f, LifeFillImg.fillAmount), pointingArrow.GetComponent<RectTransform>().localPosition.y);
            pointingArrow.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, Mathf.Lerp(-6, 6, LifeFillImg.fillAmount));

            // Fill 0 puts the character at x 2.05 and fill 1 at -2.65; at 0.5 it sits at -0.3.
            char1.transform.position = new Vector3(Mathf.Lerp(2.05f, -2.65f, LifeFillImg.fillAmount), char1.transform.position.y, 0f);

            // Runs after positioning, so this step's pose uses the fill as it was before this
            // step's drain or refill.
            Conditions();


            if (scoreText.gameObject.GetComponent<Animation>().isPlaying)
            {
                scoreText.color = redColor;
            }
            else
            {
                scoreText.color = initialColor;
            }
        }
        
        
    }

    /// <summary>
    /// Chooses the fast face set from levelNo mod 20: 1–5 first set, 6–10 second, 11–15 third,
    /// 16–19 and 0 fourth; level 27 gives 7, the second set.
    /// </summary>
    Sprite FastPassSprite()
    {
        int counter = PlayerPrefs.GetInt("levelNo");
        if (counter % 20 <= 5 && counter % 20 >= 1)
        {
            fastFaceShow = dataAssigner.instance.char1Sprites[0];
        }
        else if (counter % 20 > 5 && counter % 20 < 11)
        {
            fastFaceShow = dataAssigner.instance.char2Sprites[0];
        }
        else if (counter % 20 > 10 && counter % 20 < 16)
        {
            fastFaceShow = dataAssigner.instance.char3Sprites[0];
        }
        else if (counter % 20 > 15 || counter%20==0)
        {
            fastFaceShow = dataAssigner.instance.char4Sprites[0];
        }
        return fastFaceShow;
    }

    /// <summary>
    /// Same level banding as FastPassSprite, picking index 0–3 of the slow sprites, with index 0 as
    /// the default.
    /// </summary>
    Sprite slowPassSprite()
    {
        Sprite stpSprite = dataAssigner.instance.charSlowSprites[0];
        int counter = PlayerPrefs.GetInt("levelNo");

        if (counter % 20 <= 5 && counter % 20 >= 1)
        {
            stpSprite = dataAssigner.instance.charSlowSprites[0];
        }
        else if (counter % 20 > 5 && counter % 20 < 11)
        {
            stpSprite = dataAssigner.instance.charSlowSprites[1];
        }
        else if (counter % 20 > 10 && counter % 20 < 16)
        {
            stpSprite = dataAssigner.instance.charSlowSprites[2];
        }
        else if (counter % 20 > 15 || counter % 20 == 0)
        {
            stpSprite = dataAssigner.instance.charSlowSprites[3];
        }
        return stpSprite;
    }

    /// <summary>
    /// Per-step effect engine: management, normal drain and protein change the fill, then speed,
    /// score, distance, boost timers, water and heart beat are updated in that order;
    /// Image.fillAmount clamps every change to 0–1.
    /// </summary>
    void Conditions()
    {
        // Management is active while the stored flag is 1; its countdown is shown as MM:SS in the
        // price label.
        if (PlayerPrefs.GetInt("isManagementPressed") == 1)
        {
            managementTime -= Time.deltaTime;
            timerInMin(managementTime,dataAssigner.instance.managementPriceText);

            // Under management the fill climbs 0.0005 per step up to 0.76; above that it drains at
            // the top rate unless protein or energy is running.
            if (LifeFillImg.fillAmount < 0.76f)
                LifeFillImg.fillAmount += 0.0005f;
            else if (isProtienPressed == false && isEnergyPressed == false)
                LifeFillImg.fillAmount -= fillDecAmount * 7;

            // Ending management restores the price label; managementTime itself is persisted every
            // LateUpdate.
            if (managementTime <= 0.5f)
            {
                PlayerPrefs.SetInt("isManagementPressed", 0);
                dataAssigner.instance.managementPriceText.text = "$" + dataAssigner.instance.CurrencyToString(PlayerPrefs.GetInt("managementPrice"));
            }
        }
        // Normal drain stops below 0.15 and is steeper when full: 7× fillDecAmount above 0.7, 5×
        // from 0.5 to 0.7, 2.5× below 0.5; a fill of exactly 0.5 matches no band and is not
        // drained.
        if (!isProtienPressed && PlayerPrefs.GetInt("isManagementPressed") != 1 && LifeFillImg.fillAmount >= 0.15f && isEnergyPressed == false)
        {
            if (LifeFillImg.fillAmount <= 0.7f && LifeFillImg.fillAmount > 0.5f)
            {
                LifeFillImg.fillAmount -= fillDecAmount * 5;
            }
            else if (LifeFillImg.fillAmount > 0.7f)
            {
                LifeFillImg.fillAmount -= fillDecAmount * 7;
            }
            else if (LifeFillImg.fillAmount < 0.5f)
            {
                LifeFillImg.fillAmount -= fillDecAmount * 2.5f;
            }
        }
        else if (isProtienPressed)
        {
            protienTimer -= Time.deltaTime;
            if (PlayerPrefs.GetInt("levelNo") <= 10)
            {
                LifeFillImg.fillAmount += 0.0005f;
            }
            else
            {
                LifeFillImg.fillAmount += 0.0009f;
            }
            if (protienTimer <= 0.5f)
            {
                isProtienPressed = false;
            }
        }

        // Animator speed runs from 1 at an empty bar to 2 at a full one.
        speedMul = 1 + LifeFillImg.fillAmount;
        playerAnimator.SetFloat("SpeedMul", speedMul);

        ScoreIncFloat();

        // Each tick adds one metre, one more with x2 and two more with x3 (except on level 1), and
        // moves the level slider by the same amount unless lvlBar.distFlag is set.
        if (testDistance >= 1f)
        {
            if (lvlBar.distFlag == false)
            {
                lvlBar.lvlSlider.value += 1f;
            }
            distance++;
            if (isBoostPressedX2 && PlayerPrefs.GetInt("levelNo") != 1)
            {
                distance += 1;
                if (lvlBar.distFlag == false)
                {
                    lvlBar.lvlSlider.value += 1f;
                }
            }
            if (isBoostPressedX3 && PlayerPrefs.GetInt("levelNo") != 1)
            {
                distance += 2;
                if (lvlBar.distFlag == false)
                {
                    lvlBar.lvlSlider.value += 2f;
                }
            }
            
            // Shows metres while dist is 0; once distance reaches 1000 dist is set, and later
            // ticks show kilometres to one decimal, e.g. 1500 gives "1.5KM".
            if (dist > 0f)
            {
                dist = distance / 1000f;
                distanceText.text = dist.ToString("F1") + "KM";
            }
            else if(dist<1)
            {
                distanceText.text = distance.ToString() + "M";
                if (distance >= 1000)
                {
                    dist = distance / 1000f;
                }
            }

            testDistance = 0f;
        }
        //**************** Boosts

        if (isBoostPressedX2)
        {
            boostTimer -= Time.deltaTime;
            dataAssigner.instance.x2Timer.text = boostTimer.ToString("0")+"s";
            if (boostTimer <= 0)
            {
                isBoostPressedX2 = false;
                dataAssigner.instance.x2Timer.text = "30Sec";
                dataAssigner.instance.boosterX2FillImg.fillAmount = 0;
                dataAssigner.instance.x2Img.SetActive(false);
            }
        }
        if (isBoostPressedX3)
        {
            boostTimerX3 -= Time.deltaTime;
            dataAssigner.instance.x3Timer.text = boostTimerX3.ToString("0") + "s";
            if (boostTimerX3 <= 0)
            {
                isBoostPressedX3 = false;
                
                dataAssigner.instance.x3Timer.text = "1Min";
                dataAssigner.instance.boosterX3FillImg.fillAmount = 0;
                dataAssigner.instance.x3Img.SetActive(false);
            }
        }
        
        // Water adds 0.0003 per step to the fill for as long as its timer runs.
        if (isWaterPressed)
        {
            LifeFillImg.fillAmount += 0.0003f;
            waterTimer -= Time.deltaTime;
            if (waterTimer <= 0.5f)
            {
                isWaterPressed = false;
            }
        }
        // At a beat of 100 or more the heart pulses and a full-ish bar (above 0.5) loses 0.000005
        // per step.
        if (testBeat >= 100f)
        {
            dataAssigner.instance.beatHeart.GetComponent<Animation>().Play();
            
            if (LifeFillImg.fillAmount > 0.5f)
            {
                LifeFillImg.fillAmount -= 0.000005f;
            }
        }
        else
        {
            dataAssigner.instance.beatHeart.GetComponent<Animation>().Stop();
        }


    }

    /// <summary>
    /// Adds this step's score and distance from the fill, with a floor at half fill: score is fill
    /// × fillMul, distance grows by distanceSpeed × fill; e.g. fill 0.8 and fillMul 2 give 1.6 per
    /// step, while fill 0.3 counts as 0.5 and gives 1.0.
    /// </summary>
    void ScoreIncFloat()
    {
        if (isEnergyPressed == false)
        {
            if(LifeFillImg.fillAmount > 0.5f)
            {
                testDistance += distanceSpeed * LifeFillImg.fillAmount;
                scoreInc = LifeFillImg.fillAmount * fillMul;
            }
            else
            {
                scoreInc = (fillMul * 0.5f);
                testDistance += distanceSpeed * 0.5f;
            }
        }
        else {

            // Energy doubles the score rate, adds 0.025 to distance speed and refills 0.0002 per
            // step (0.0004 above level 10) until its timer runs out.
            float energyDistSpeed = distanceSpeed + energyPressedDisMul;
            if(LifeFillImg.fillAmount>0.5f)
            {

                 scoreInc = energyPressedMultiplier * LifeFillImg.fillAmount * fillMul;
                testDistance += energyDistSpeed * LifeFillImg.fillAmount;
            }
            else
            {
                  scoreInc = energyPressedMultiplier *  fillMul * .5f;
                testDistance += energyDistSpeed * 0.5f;
            }
           
            energyTimer -= Time.deltaTime;
            if (PlayerPrefs.GetInt("levelNo") <= 10)
            {
                LifeFillImg.fillAmount += 0.0002f;
            }
            else
            {
                LifeFillImg.fillAmount += 0.0004f;
            }
            if (energyTimer <= 0.5f)
            {
                isEnergyPressed = false;
            }
        }

        // Boosts add a flat 1 (x2) or 2 (x3) per step on top of the fill-based income.
        score += scoreInc;
        if (isBoostPressedX2)
        {
            score = score + 1;
        }
        scoreText.text = valueToDollars(score);
        if (isBoostPressedX3)
        {
            score = score + 2;
            scoreText.text = valueToDollars(score);
        }

    }

    /// <summary>
    /// Refreshes the shop readiness fills; Mathf.InverseLerp clamps each to 0–1, so a bar reads
    /// full once score reaches its stored price.
    /// </summary>
    void ProgFillImgs()
    {
        if (!fillControlForTutorial)
        {

            // Energy and protein readiness only build while the bar is below 0.74.
            if (LifeFillImg.fillAmount < 0.74f)
            {
                energyParam += Time.deltaTime;
                protienParam += Time.deltaTime;
            }
            // Water readiness follows the beat from its 72 resting value to 100.
            dataAssigner.instance.waterFillProg.fillAmount = Mathf.InverseLerp(72f, 100f, testBeat);
            dataAssigner.instance.EnergyFillProg.fillAmount = Mathf.InverseLerp(0f, 14f, energyParam);
            dataAssigner.instance.ProtienFillProg.fillAmount = Mathf.InverseLerp(0f, 15f, protienParam);
            dataAssigner.instance.lvlBoostFillProg.fillAmount = Mathf.InverseLerp(0f, PlayerPrefs.GetInt("levelBoostPrice"), (float)score);
            dataAssigner.instance.elementsFillProg.fillAmount = Mathf.InverseLerp(0f, PlayerPrefs.GetInt("elementsPrice"), (float)score);
            if (PlayerPrefs.GetInt("isManagementPressed") != 1)
            {
                dataAssigner.instance.managementFillProg.fillAmount = Mathf.InverseLerp(0f, PlayerPrefs.GetInt("managementPrice"), (float)score);
            }
            // While investment is locked its bar is held at 0, so it cannot pulse or trigger the
            // tutorial.
            if (isAllowInvestment)
            {
                dataAssigner.instance.investmentFillProg.fillAmount = Mathf.InverseLerp(0f, PlayerPrefs.GetInt("investmentPrice"), (float)score);
            }
            else
            {
                dataAssigner.instance.investmentFillProg.fillAmount = 0f;
            }
            // The fat bar is refreshed only above level 10.
            if (PlayerPrefs.GetInt("levelNo") > 10)
            {
                dataAssigner.instance.fatFreeFillProg.fillAmount = Mathf.InverseLerp(0f, PlayerPrefs.GetInt("fatPrice"), (float)score);
            }
            // Jump rate readiness runs from three levels below to one above the stored threshold;
            // with threshold 5, level 4 gives 0.5 and level 6 gives 1, the first level
            // jumpRatePressed accepts.
            dataAssigner.instance.jumpRateFillProg.fillAmount = Mathf.InverseLerp(
                PlayerPrefs.GetInt("jumpRateTextInt") - 3,
                PlayerPrefs.GetInt("jumpRateTextInt") +1,
                PlayerPrefs.GetInt("levelNo"));
        }
    }

    /// <summary>
    /// id 1 blends yellow to green, id 2 red to yellow by t; any other id leaves the color
    /// unchanged.
    /// </summary>
    void changeColor(Image img, float t, int id)
    {
        if (id == 1)
            img.color = Color.Lerp(Color.yellow, Color.green, t);
        else if (id == 2)
            img.color = Color.Lerp(Color.red, Color.yellow, t);
    }

    /// <summary>
    /// Runs every frame: x2 and x3 buttons show full only when the SDK reports a rewarded ad and no
    /// boost is running, and each shop bar at 0.99 or more pulses.
    /// </summary>
    void OnAnimationsBtns()
    {
        if (ZalrefenSdk.Instance.isRewAvailable()&& isBoostPressedX3==false && isBoostPressedX2 == false)
        {
            dataAssigner.instance.x2FillImg.fillAmount = 1f;
        }
        else
        {
            dataAssigner.instance.x2FillImg.fillAmount = 0f;
        }
        if (ZalrefenSdk.Instance.isRewAvailable() && isBoostPressedX2 == false && isBoostPressedX3 == false)
        {
            dataAssigner.instance.x3FillImg.fillAmount = 1f;
        }
        else
        {
            dataAssigner.instance.x3FillImg.fillAmount = 0f;
        }
        if (dataAssigner.instance.waterFillProg.fillAmount >= 0.99f)
        {
            dataAssigner.instance.waterFillProg.GetComponent<Animation>().Play();
            // In the tutorial a full bar calls TutFunc on every frame while the step matches:
            // protein is step 0, energy 1, investment 2, water 3.
            if (isTutorial)
            {
                if (tutScrol.getOrderFlag() == 3)
                {
                    tutScrol.TutFunc();
                }
            }
        }
        else
        {
            dataAssigner.instance.waterFillProg.GetComponent<Animation>().Stop();
        }
        if (dataAssigner.instance.EnergyFillProg.fillAmount >= 0.99f)
        {
            dataAssigner.instance.EnergyFillProg.GetComponent<Animation>().Play();
            if (isTutorial)
            {
                if (tutScrol.getOrderFlag() == 1)
                {
                    tutScrol.TutFunc();
                }
            }
        }
        else
        {
            dataAssigner.instance.EnergyFillProg.GetComponent<Animation>().Stop();
        }
        if (dataAssigner.instance.ProtienFillProg.fillAmount >= 0.99f)
        {
            dataAssigner.instance.ProtienFillProg.GetComponent<Animation>().Play();
            if (isTutorial)
            {
                if (tutScrol.getOrderFlag() == 0)
                {
                    tutScrol.TutFunc();
                }
            }
        }
        else
        {
            dataAssigner.instance.ProtienFillProg.GetComponent<Animation>().Stop();
        }
        if (dataAssigner.instance.investmentFillProg.fillAmount >= 0.99f)
        {
            dataAssigner.instance.investmentFillProg.GetComponent<Animation>().Play();
            if (isTutorial)
            {
                if (tutScrol.getOrderFlag() == 2)
                {
                    tutScrol.TutFunc();
                }
            }
        }
        else
        {
            dataAssigner.instance.investmentFillProg.GetComponent<Animation>().Stop();
        }
        if (dataAssigner.instance.lvlBoostFillProg.fillAmount >= 0.99f)
        {
            dataAssigner.instance.lvlBoostFillProg.GetComponent<Animation>().Play();
        }
        else
        {
            dataAssigner.instance.lvlBoostFillProg.GetComponent<Animation>().Stop();
        }
        if (dataAssigner.instance.jumpRateFillProg.fillAmount >= 0.99f)
        {
            dataAssigner.instance.jumpRateFillProg.GetComponent<Animation>().Play();
        }
        else
        {
            dataAssigner.instance.jumpRateFillProg.GetComponent<Animation>().Stop();
        }
        if (dataAssigner.instance.elementsFillProg.fillAmount >= 0.99f)
        {
            dataAssigner.instance.elementsFillProg.GetComponent<Animation>().Play();
        }
        else
        {
            dataAssigner.instance.elementsFillProg.GetComponent<Animation>().Stop();
        }
        if (dataAssigner.instance.managementFillProg.fillAmount >= 0.99f)
        {
            dataAssigner.instance.managementFillProg.GetComponent<Animation>().Play();
        }
        else
        {
            dataAssigner.instance.managementFillProg.GetComponent<Animation>().Stop();
        }

        if (dataAssigner.instance.fatFreeFillProg.fillAmount >= 0.99f)
        {
            dataAssigner.instance.fatFreeFillProg.GetComponent<Animation>().Play();
        }
        else
        {
            dataAssigner.instance.fatFreeFillProg.GetComponent<Animation>().Stop();
        }
    }
   
    /// <summary>
    /// Marks which boost the ad is for in dataAssigner before asking the SDK to show it; both boost
    /// handlers clear these marks.
    /// </summary>
    public void isX2VidPressed()
    {
        dataAssigner.instance.isX2Counter = true;
        dataAssigner.instance.isX3Counter = false;
        ZalrefenSdk.Instance.showRewPriority();
    }
    public void isX3VidPressed()
    {
        dataAssigner.instance.isX3Counter = true;
        dataAssigner.instance.isX2Counter = false;
        ZalrefenSdk.Instance.showRewPriority();
    }
    /// <summary>
    /// Formats seconds as MM:SS. Seconds are floored, so 59.6 s shows as "00:59".
    /// </summary>
    void timerInMin(float val, Text txt)
    {
        // 754 s gives minutes 12 and seconds 34, shown "12:34"; 65 s gives "01:05".
        float minutes = Mathf.Floor(val / 60);
        if (minutes <= 0)
        {
            minutes = 0;
        }
        float seconds = val % 60;
        int intSeconds = (int)Mathf.Floor(seconds);
        if (minutes <= 9)
        {
            if (intSeconds > 9)
            {
                txt.text = "0" + minutes.ToString() + ":" + intSeconds.ToString();
            }
            else
            {
                txt.text = "0" + minutes.ToString() + ":" + "0" + intSeconds.ToString();
            }
        }
        else
        {
            if (intSeconds > 9)
            {
                txt.text = minutes.ToString() + ":" + intSeconds.ToString();
            }
            else
            {
                txt.text = minutes.ToString() + ":" + "0" + intSeconds.ToString();
            }
        }
    }

    /// <summary>
    /// Also grants 5 s of protein refill; the boost itself lasts 30 s.
    /// </summary>
    public void BoostPressedX2()
    {
        isBoostPressedX2 = true;
        isProtienPressed = true;
        dataAssigner.instance.x2Img.gameObject.SetActive(true);
        protienTimer = 5f;
        boostTimer = 30f;
        dataAssigner.instance.isX2Counter = false;
        dataAssigner.instance.isX3Counter = false;
        dataAssigner.instance.x2FillImg.transform.localScale = Vector3.one;

    }
    /// <summary>
    /// Like BoostPressedX2 but lasts 60 s, gives +2 per step and clears the x3 button fill at once.
    /// </summary>
    public void BoostPressedX3()
    {
        isBoostPressedX3 = true;
        isProtienPressed = true;
        dataAssigner.instance.x3Img.SetActive(true);
        protienTimer = 5f;
        boostTimerX3 = 60f;
        dataAssigner.instance.isX2Counter = false;
        dataAssigner.instance.isX3Counter = false;
        dataAssigner.instance.x3FillImg.transform.localScale = Vector3.one;
        dataAssigner.instance.x3FillImg.fillAmount = 0f;
    }

    /// <summary>
    /// Price rises by 125 plus a counter that grows by 1 per purchase: 500 with counter 0 becomes
    /// 625, then 751.
    /// </summary>
    public void EnergyPressed()
    {
        if (score >= PlayerPrefs.GetInt("energyPrice"))
        {
            energyPressedDisMul = 0.025f;
            energyPressedMultiplier = 2f;
            LifeFillImg.fillAmount += 0.005f;
            isEnergyPressed = true;
            energyTimer = 5f;
            score = score - PlayerPrefs.GetInt("energyPrice");
            PlayerPrefs.SetInt("energyPrice", PlayerPrefs.GetInt("energyPrice") + 125 + PlayerPrefs.GetInt("energyInc"));
            energyParam = 0f;

            PlayerPrefs.SetInt("energyInc", PlayerPrefs.GetInt("energyInc") + 1);

            dataAssigner.instance.energyTextAssigner();
            dataAssigner.instance.EnergyFillProg.transform.localScale = Vector3.one;
            // Finishing the energy tutorial step sets the investment cooldown to 1 s so the
            // investment step can follow.
            if (isTutorial)
            {
                if (tutScrol.getOrderFlag() == 1)
                {
                    tutScrol.setNextTutorial();
                    investmentTimer = 1f;
                }
            }
        }
        else
        {
            scoreText.gameObject.GetComponent<Animation>().Play();
        }
    }

    public void ProtienPressed()
    {
        if (score >= PlayerPrefs.GetInt("ProtienPrice"))
        {
            isProtienPressed = true;
            score = score - PlayerPrefs.GetInt("ProtienPrice");
            // Price is the square of a multiplier that grows by 2 each purchase: multiplier 10
            // becomes 12, price 144.
            PlayerPrefs.SetInt("protienPriceMul", PlayerPrefs.GetInt("protienPriceMul") + 2);
            PlayerPrefs.SetInt("ProtienPrice", PlayerPrefs.GetInt("protienPriceMul") * PlayerPrefs.GetInt("protienPriceMul"));
            protienTimer = 6f;
            protienParam = 0f;
            dataAssigner.instance.protienTextAssigner();
            dataAssigner.instance.ProtienFillProg.transform.localScale = Vector3.one;
            // Finishing the protein step primes energy to 11 of 14 s so it soon turns ready, and
            // locks investment for 60 s.
            if (isTutorial)
            {
                if (tutScrol.getOrderFlag() == 0)
                {
                    tutScrol.setNextTutorial();
                    energyParam = 11f;
                    investmentTimer = 60f;
                }
            }
        }

        else
        {
            scoreText.gameObject.GetComponent<Animation>().Play();
        }
    }

    /// <summary>
    /// Resets the beat to 72 and gives 5 s of water refill; the price rises by 50 each time.
    /// </summary>
    public void waterPressed()
    {
        if (score >= PlayerPrefs.GetInt("waterPrice"))
        {
            isWaterPressed = true;
            score = score - PlayerPrefs.GetInt("waterPrice");
            waterTimer = 5f;
            PlayerPrefs.SetInt("waterPrice", PlayerPrefs.GetInt("waterPrice") + 50);
            testBeat = 72f;
            dataAssigner.instance.beatText.text = testBeat.ToString("0");
            LifeFillImg.fillAmount += 0.0003f;
            dataAssigner.instance.waterTextAssigner();
            dataAssigner.instance.waterFillProg.transform.localScale = Vector3.one;
            if (isTutorial)
            {
                if (tutScrol.getOrderFlag() == 3)
                {
                    tutScrol.setNextTutorial();
                }
            }
        }
        else
        {
            scoreText.gameObject.GetComponent<Animation>().Play();
        }
    }

    /// <summary>
    /// Free pickup: 3 s of protein refill (restarting any running timer) plus an immediate 0.008 of
    /// fill.
    /// </summary>
    public void foodCollect()
    {
        if (isProtienPressed)
        {
            protienTimer = 3f;
        }
        else
        {
            isProtienPressed = true;
            protienTimer = 3f;
        }
        LifeFillImg.fillAmount += 0.008f;
        protienParam = 0f;
    }

    /// <summary>
    /// Free pickup like waterPressed, with a 6 s timer and no cost.
    /// </summary>
    public void waterBotle()
    {
        isWaterPressed = true;
        waterTimer = 6f;
        testBeat = 72f;
        dataAssigner.instance.beatText.text = testBeat.ToString("0");
        LifeFillImg.fillAmount += 0.0003f;
    }

    public void lvlBoostPressed()
    {
        if (score >= PlayerPrefs.GetInt("levelBoostPrice"))
        {
            score = score - PlayerPrefs.GetInt("levelBoostPrice");
            // Price grows 2.5× per purchase, truncated to an int.
            PlayerPrefs.SetInt("levelBoostPrice", (int)(PlayerPrefs.GetInt("levelBoostPrice") * 2.5f));
            // The level step is cut by the percent the label showed, before it is raised.
            lvlBar.fasterLvl();
            earth.rotationInc();
            PlayerPrefs.SetFloat("lvlBoostText", PlayerPrefs.GetFloat("lvlBoostText") + 1f);
            dataAssigner.instance.lvlBoostText.text = "+" + PlayerPrefs.GetFloat("lvlBoostText") + "%";
            dataAssigner.instance.lvlBoostPriceText.text = "$" + dataAssigner.instance.CurrencyToString(PlayerPrefs.GetInt("levelBoostPrice"));
            // distanceSpeed gains 0.01 in PlayerPrefs and is read back so the field and the saved
            // value match.
            PlayerPrefs.SetFloat("distanceSpeed", PlayerPrefs.GetFloat("distanceSpeed") + 0.01f);
            distanceSpeed = PlayerPrefs.GetFloat("distanceSpeed");
            dataAssigner.instance.lvlBoostFillProg.transform.localScale = Vector3.one;

        }
        else
        {
            scoreText.gameObject.GetComponent<Animation>().Play();
        }
    }

    /// <summary>
    /// Costs no score; it is gated only by level, raising fillMul by 2 and the threshold by 3, e.g.
    /// threshold 5 at level 6 becomes 8 and the label asks for level 9.
    /// </summary>
    public void jumpRatePressed()
    {
        if (PlayerPrefs.GetInt("levelNo") > PlayerPrefs.GetInt("jumpRateTextInt"))
        {
            PlayerPrefs.SetFloat("fillMul", PlayerPrefs.GetFloat("fillMul")+2f);
            fillMul = PlayerPrefs.GetFloat("fillMul");
            PlayerPrefs.SetFloat("fillMulInc", PlayerPrefs.GetFloat("fillMulInc") + 5f);
            PlayerPrefs.SetInt("jumpRateTextInt", PlayerPrefs.GetInt("jumpRateTextInt") +3);
            PlayerPrefs.SetString("jumpRateText", "Required \n   level "+( PlayerPrefs.GetInt("jumpRateTextInt") +1));
            dataAssigner.instance.jumpRateText.text = PlayerPrefs.GetFloat("fillMulInc").ToString() + "%";
            dataAssigner.instance.jumpRatePriceText.text = PlayerPrefs.GetString("jumpRateText");
            dataAssigner.instance.jumpRateFillProg.transform.localScale = Vector3.one;


        }
       
    }

    /// <summary>
    /// Price becomes twice the old one plus 100000; this run lasts the current managementText
    /// seconds, and each later run 900 s longer, e.g. 900 s now, 1800 s next.
    /// </summary>
    public void managementPressed()
    {
        if (score >= PlayerPrefs.GetInt("managementPrice"))
        {
            score = score - PlayerPrefs.GetInt("managementPrice");
            PlayerPrefs.SetInt("managementPrice", PlayerPrefs.GetInt("managementPrice") * 2 + 100000);
            managementTime = PlayerPrefs.GetFloat("managementText");
            PlayerPrefs.SetFloat("managementText", PlayerPrefs.GetFloat("managementText") + 900f);
            PlayerPrefs.SetInt("isManagementPressed", 1);
            PlayerPrefs.SetFloat("managementTime", managementTime);
            dataAssigner.instance.managementFillProg.fillAmount = 0f;
            dataAssigner.instance.managementTimeSet(PlayerPrefs.GetFloat("managementText"), dataAssigner.instance.managementText);
            dataAssigner.instance.managementPriceText.text = "$" + dataAssigner.instance.CurrencyToString(PlayerPrefs.GetInt("managementPrice"));
            dataAssigner.instance.managementFillProg.transform.localScale = Vector3.one;
        }
        else
        {
            scoreText.gameObject.GetComponent<Animation>().Play();
        }
    }

    /// <summary>
    /// Each purchase lowers fillDecAmount by 0.00001, which scales every drain rate in Conditions
    /// since they are multiples of it; the price rises by 500000.
    /// </summary>
    public void fatPressed()
    {
        if (score >= PlayerPrefs.GetInt("fatPrice"))
        {
            score = score - PlayerPrefs.GetInt("fatPrice");
            PlayerPrefs.SetInt("fatPrice", PlayerPrefs.GetInt("fatPrice") + 500000);
            fillDecAmount = fillDecAmount - 0.00001f;
            PlayerPrefs.SetFloat("fillDecAmount", fillDecAmount);
            PlayerPrefs.SetInt("fatText", PlayerPrefs.GetInt("fatText") + 1);
            dataAssigner.instance.fatText.text = PlayerPrefs.GetInt("fatText") + "%";
            dataAssigner.instance.fatPriceText.text = "$" + dataAssigner.instance.CurrencyToString(PlayerPrefs.GetInt("fatPrice"));
            dataAssigner.instance.fatFreeFillProg.transform.localScale = Vector3.one;
        }
        else
        {
            scoreText.gameObject.GetComponent<Animation>().Play();
        }
    }

    public void elementsPressed()
    {
        if (score >= PlayerPrefs.GetInt("elementsPrice"))
        {
            score = score - PlayerPrefs.GetInt("elementsPrice");
            // Price grows 3.5×, truncated to an int.
            PlayerPrefs.SetInt("elementsPrice", (int)(PlayerPrefs.GetInt("elementsPrice") * 3.5f));
            PlayerPrefs.SetFloat("elementsText", PlayerPrefs.GetFloat("elementsText") + 1f);
            // The element timer limit drops by 1 per purchase only while it is above 10.
            if (PlayerPrefs.GetFloat("ElementTimerLimit") > 10)
            {
                PlayerPrefs.SetFloat("ElementTimerLimit", PlayerPrefs.GetFloat("ElementTimerLimit") - 1f);
            }
            dataAssigner.instance.elementsPriceText.text = "$" + dataAssigner.instance.CurrencyToString(PlayerPrefs.GetInt("elementsPrice"));
            dataAssigner.instance.elementsText.text = "+" + PlayerPrefs.GetFloat("elementsText") + "%";
            dataAssigner.instance.elementsFillProg.transform.localScale = Vector3.one;
        }
        else
        {
            scoreText.gameObject.GetComponent<Animation>().Play();
        }
    }

    /// <summary>
    /// Needs both enough score and the cooldown to be over; price rises by a step that itself grows
    /// by 50, e.g. 1000 with step 100 becomes 1100 with step 150.
    /// </summary>
    public void investmentPressed()
    {
        if (score >= PlayerPrefs.GetInt("investmentPrice") && isAllowInvestment)
        {
            score = score - PlayerPrefs.GetInt("investmentPrice");
            PlayerPrefs.SetInt("investmentPrice", PlayerPrefs.GetInt("investmentPrice") +PlayerPrefs.GetInt("investmentInc"));
            PlayerPrefs.SetFloat("investmentText", PlayerPrefs.GetFloat("investmentText") + 1f);
            PlayerPrefs.SetInt("investmentInc", PlayerPrefs.GetInt("investmentInc") + 50);
            // In the first 20 levels an allowed bonus purchase counts toward the era quota and
            // sets a 60 s cooldown; otherwise the cooldown is 15 s.
            if (PlayerPrefs.GetInt("levelNo") <= 20)
            {
                if (investmentBtnControl())
                {
                    PlayerPrefs.SetInt("investmentCounter", PlayerPrefs.GetInt("investmentCounter") + 1);
                    investmentTimer = 60f;
                    PlayerPrefs.SetInt("bonusFirstAnim", 1);
                    Debug.Log("investCounter\t" + PlayerPrefs.GetInt("levelNo"));
                }
                else
                {
                    investmentTimer = 15f;
                }
            }
            else
            {
                investmentTimer = 15f;
            }
            PlayerPrefs.SetInt("investmentMul", PlayerPrefs.GetInt("investmentMul") + 1);

            dataAssigner.instance.investmentPriceText.text = "$" + dataAssigner.instance.CurrencyToString(PlayerPrefs.GetInt("investmentPrice"));
            dataAssigner.instance.investmentText.text = "+" + PlayerPrefs.GetFloat("investmentText") + "%";
            dataAssigner.instance.scaleCollider.SetActive(true);
            dataAssigner.instance.eraPosCounter = 0;
            dataAssigner.instance.investmentCheck();


            dataAssigner.instance.investmentFillProg.transform.localScale = Vector3.one;
            if (isTutorial)
            {
                if (tutScrol.getOrderFlag() == 2)
                {
                    tutScrol.setNextTutorial();
                }
            }
        }
        else if(score < PlayerPrefs.GetInt("investmentPrice"))
        {
            scoreText.gameObject.GetComponent<Animation>().Play();
        }
    }

    void weatherChange()
    {
        weather.fadeSky1();
        weather.fade();
    }

    /// <summary>
    /// Pays the current level-up cash through setScore, then raises it by an increment that grows
    /// by 200: cash 1000 with increment 200 pays 1000, next pays 1200, then 1600.
    /// </summary>
    public void levelUpCollectBtn()
    {
        dataAssigner.instance.lvlUpPanel.transform.GetChild(2).GetComponent<Animation>().Stop();
        dataAssigner.instance.lvlUpPanel.transform.GetChild(2).transform.localScale = Vector3.one;
        setScore(PlayerPrefs.GetInt("lvlUpCash"));
        dataAssigner.instance.lvlUpPanel.SetActive(false);
        dataAssigner.instance.playCoinParticles();
        PlayerPrefs.SetInt("lvlUpCash", PlayerPrefs.GetInt("lvlUpCash") + PlayerPrefs.GetInt("lvlUpInc"));
        PlayerPrefs.SetInt("lvlUpInc", PlayerPrefs.GetInt("lvlUpInc") + 200);
        lvlBar.lvlCollectChanges();
        weatherChange();
        StartCoroutine(rateUsCheck(1f));
        // In the first 20 levels collecting a level unlocks investment at once.
        if (PlayerPrefs.GetInt("levelNo") <= 20)
        {
            investmentTimer = 0;
        }
    }
    /// <summary>
    /// Same as levelUpCollectBtn but pays double the current cash; the stored cash grows by the
    /// normal increment.
    /// </summary>
    public void levelUpCollectBtnX2()
    {
        dataAssigner.instance.lvlUpPanel.transform.GetChild(2).GetComponent<Animation>().Stop();
        dataAssigner.instance.lvlUpPanel.transform.GetChild(2).transform.localScale = Vector3.one;
        int cashx2 = PlayerPrefs.GetInt("lvlUpCash") * 2;
        setScore(cashx2);
        dataAssigner.instance.lvlUpPanel.SetActive(false);
        dataAssigner.instance.playCoinParticles();
        PlayerPrefs.SetInt("lvlUpCash", PlayerPrefs.GetInt("lvlUpCash") + PlayerPrefs.GetInt("lvlUpInc"));
        PlayerPrefs.SetInt("lvlUpInc", PlayerPrefs.GetInt("lvlUpInc") + 200);
        lvlBar.lvlCollectChanges();
        weatherChange();
        StartCoroutine(rateUsCheck(1f));
        if (PlayerPrefs.GetInt("levelNo") <= 20)
        {
            investmentTimer = 0;
        }

    }

    /// <summary>
    /// After the delay, shows the rating panel on every fourth level while "Rate" is still 0.
    /// </summary>
    IEnumerator rateUsCheck(float time)
    {
        yield return new WaitForSeconds(time);
        if (PlayerPrefs.GetInt("Rate") == 0)
        {
            if (PlayerPrefs.GetInt("levelNo") % 4 == 0)
            {
                dataAssigner.instance.rateUsPanel.SetActive(true);


            }
        }
        else
        {
            print("no Rate");
        }
    }

    /// <summary>
    /// At era start levels (levelNo mod 20 equal to 6, 11, 16 or 1) fades in 12 character renderers
    /// and swaps the era backgrounds 0→1→2→3→0.
    /// </summary>
    public void investCounterCheck()
    {
        int lvlno = PlayerPrefs.GetInt("levelNo");
        if (lvlno % 20 == 6)
        {
            for (int i = 0; i < 12; i++)
            {
                dataAssigner.instance.char1SpritesRend[i].DOFade(1, 1);
            }
            // Sets the investment quota used by investmentBtnControl: 3, 6 and 9 within the first
            // 20 levels, and 12 on levels 21, 41 and later era restarts.
            if (lvlno <= 20)
            {
                PlayerPrefs.SetInt("investmentCounter", 3);
            }
            dataAssigner.instance.eras[0].GetComponent<spriteFadeEraStart>().fadeOut(1);
            dataAssigner.instance.eras[1].GetComponent<spriteFadeEraStart>().fadeIn(1);
        }
        else if (lvlno % 20 == 11)
        {
            for (int i = 0; i < 12; i++)
            {
                dataAssigner.instance.char1SpritesRend[i].DOFade(1, 1);
            }
            if (lvlno <= 20)
            {
                PlayerPrefs.SetInt("investmentCounter", 6);
            }
            dataAssigner.instance.eras[1].GetComponent<spriteFadeEraStart>().fadeOut(1);
            dataAssigner.instance.eras[2].GetComponent<spriteFadeEraStart>().fadeIn(1);
        }
        else if (lvlno % 20 == 16)
        {
            for (int i = 0; i < 12; i++)
            {
                dataAssigner.instance.char1SpritesRend[i].DOFade(1, 1);
            }
            if (lvlno <= 20)
            {
                PlayerPrefs.SetInt("investmentCounter", 9);
            }
            dataAssigner.instance.eras[2].GetComponent<spriteFadeEraStart>().fadeOut(1);
            dataAssigner.instance.eras[3].GetComponent<spriteFadeEraStart>().fadeIn(1);
        }
        else if (lvlno % 20 == 1)
        {
            for (int i = 0; i < 12; i++)
            {
                dataAssigner.instance.char1SpritesRend[i].DOFade(1, 1);
            }
            if (lvlno >= 21)
            {
                PlayerPrefs.SetInt("investmentCounter", 12);
            }
            dataAssigner.instance.eras[3].GetComponent<spriteFadeEraStart>().fadeOut(1);
            dataAssigner.instance.eras[0].GetComponent<spriteFadeEraStart>().fadeIn(1);
        }
    }
    /// <summary>
    /// C0 formats in the current culture with no decimals, e.g. 1234.6 becomes "$1,235" under
    /// en-US.
    /// </summary>
    string valueToDollars(double num)
    {
        return string.Format("{0:C0}", num);
    }

    /// <summary>
    /// The first matching branch decides: level 12 with counter 4 passes on the second branch, with
    /// counter 7 on the third, and with counter 9 fails; any level above 20 passes.
    /// </summary>
    bool investmentBtnControl()
    {
        bool _cond = false;
        if ((PlayerPrefs.GetInt("levelNo") < 6) && PlayerPrefs.GetInt("investmentCounter") <= 2)
        {
            _cond = true;
        }
        else if ((PlayerPrefs.GetInt("levelNo") > 5) && PlayerPrefs.GetInt("investmentCounter") <= 5)
        {
            _cond = true;
        }
        else if ((PlayerPrefs.GetInt("levelNo") > 10) && PlayerPrefs.GetInt("investmentCounter") <= 8)
        {
            _cond = true;
        }
        else if ((PlayerPrefs.GetInt("levelNo") > 15) && PlayerPrefs.GetInt("investmentCounter") <= 11)
        {
            _cond = true;
        }
        else if ((PlayerPrefs.GetInt("levelNo") > 20))
        {
            _cond = true;
        }



        return _cond;
    }
    /// <summary>
    /// Writes live state to PlayerPrefs; LateUpdate calls it every frame, so the saved values trail
    /// the game by at most one frame.
    /// </summary>
    internal void saveValLifeBar()
    {
        PlayerPrefs.SetFloat("fillValueLife", LifeFillImg.fillAmount);
        PlayerPrefs.SetString("ScoreD", score.ToString());
        PlayerPrefs.SetFloat("runAnimSpeed", playerAnimator.speed);
        PlayerPrefs.SetInt("Distance", distance);
        PlayerPrefs.SetFloat("beatText", testBeat);
        PlayerPrefs.SetFloat("managementTime", managementTime);
        PlayerPrefs.SetFloat("distanceSpeed", distanceSpeed);
    }
    private void LateUpdate()
    {
        saveValLifeBar();
    }
    #endregion
}
