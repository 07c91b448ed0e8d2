/*
 * Tracks a level-progress slider whose value and maximum live in PlayerPrefs, and maps the stored
 * level number onto a five-level day cycle (sun, evening sun, moon, skybox, weather) and a
 * twenty-level era cycle (character sprites, era backdrop, age label). Start loads saved values
 * and applies the current visuals. FixedUpdate moves the sun and, once the slider is full, arms
 * the level-up button. levelUpBtn grows the slider maximum, raises the level and shows a panel.
 * lvlCollectChanges opens a progress graph on era levels, closeGraph then applies the era swap,
 * and LateUpdate writes state back every frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class levelBar : MonoBehaviour
{
    public Material[] skyBoxes;
    public ParticleSystem[] weatherParticles;
    public GameObject cloudsObj;
    public Text levelText;
    /// <summary>
    /// Mirrors the PlayerPrefs key "levelNo"; saveVal writes it back every LateUpdate, so it must
    /// be refreshed whenever the key changes.
    /// </summary>
    int LevelNo;
    public Slider lvlSlider;
    float fillValue;
    float lvlRandVal;
    float randRewardVal;
    coinCollector collector;
    public Transform sun;
    public Transform sunEvening;
    public Transform moon;
    public Transform startPos;
    public Transform MidPos;
    public Transform endPos;
    [SerializeField]
    UnityEngine.PostProcessing.PostProcessingBehaviour PPB;
    public UnityEngine.PostProcessing.PostProcessingProfile[] Level_background_effects;
    [HideInInspector]
    public bool distFlag;
    OfflineTimeManager offline;
    // Start is called before the first frame update
    void Start()
    {
        // These lookups must succeed before the first LateUpdate, which calls saveVal on both
        // objects.
        collector = FindObjectOfType<coinCollector>();
        offline = FindObjectOfType<OfflineTimeManager>();
        PPB.Change_Background_Effect();
        change_Skybox();
        getValues();
        lvlUpChanges();
    }
    void getValues()
    {
        // The maximum grows by "fillValue" on each level-up, so with the firstTimeCall values of
        // 200 and 50 the maxima run 200, 250, 300 and so on.
        lvlSlider.maxValue = PlayerPrefs.GetFloat("sliderMaxVal");
        fillValue = PlayerPrefs.GetFloat("fillValue");
        LevelNo = PlayerPrefs.GetInt("levelNo");
        levelText.text = LevelNo.ToString();
        // Restores the progress that saveVal stores under "levelFill" every frame.
        lvlSlider.value = PlayerPrefs.GetFloat("levelFill");

        if (PlayerPrefs.GetInt("levelNo") >= 11)
        {
            dataAssigner.instance.fatFree.gameObject.SetActive(true);
        }
    }
    private void FixedUpdate()
    {
        sunMovement();
        // This runs on every fixed step while the slider stays full, so the animation and tutorial
        // check repeat until levelUpBtn resets the value to 0.
        if (lvlSlider.value == lvlSlider.maxValue)
        {
            if (!distFlag)
            {
                distFlag = true;
            }
            dataAssigner.instance.lvlUpOffBtn.SetActive(false);
            dataAssigner.instance.lvlUpBtn.gameObject.GetComponent<Animation>().Play();
            if (LifeBar.instance.isTutorial && LifeBar.instance.tutScrol.getOrderFlag() == 5)
            {
                LifeBar.instance.tutScrol.TutFunc();
            }
        }
    }
    void sunMovement()
    {
        // The progress ratio drives the sun's position. For example, 100 of 200 gives 0.5, which
        // on a level with remainder 1 puts the sun halfway between startPos and MidPos.
        float fillVal = lvlSlider.value / lvlSlider.maxValue;
        int levelNo = PlayerPrefs.GetInt("levelNo");
        // Remainder 1 rises to noon, 2 holds at noon, 3 sets toward endPos, and 0 moves the moon.
        // Remainder 4 is not handled here because lvlUpChanges parks the evening sun at endPos.
        if (levelNo % 5 == 1)
        {
            if (moon.gameObject.activeInHierarchy)
            {
                moon.gameObject.SetActive(false);
                sun.gameObject.SetActive(true);
            }
            sun.transform.position = Vector2.Lerp(startPos.position, MidPos.position, fillVal);
        }
        else if (levelNo % 5 == 2)
        {
            sun.transform.position = MidPos.position;
        }
        else if (levelNo % 5 == 3)
        {
            sun.transform.position = Vector2.Lerp(MidPos.position, endPos.position, fillVal);
        }
        else if (levelNo % 5 == 0)
        {
            if (!moon.gameObject.activeInHierarchy)
            {
                moon.gameObject.SetActive(true);
                sun.gameObject.SetActive(false);
                sunEvening.gameObject.SetActive(false);
            }
            moon.transform.position = Vector2.Lerp(startPos.position, MidPos.position, fillVal);
        }
    }
    void fadeOutInst()
    {
        // Levels with remainders 6, 11, 16 and 1 mod 20 select eras 1, 2, 3 and 0. For example,
        // level 26 gives 6 and switches to era 1.
        int lvlNo = PlayerPrefs.GetInt("levelNo");
        if (lvlNo % 20 == 6)
        {
            //age transition
            for (int i = 0; i < 12; i++)
            {
                dataAssigner.instance.char1SpritesRend[i].DOFade(0f, 0.01f);
                dataAssigner.instance.char1SpritesRend[i].sprite = dataAssigner.instance.char2Sprites[i];
            }
            dataAssigner.instance.eras[1].gameObject.SetActive(true);
            dataAssigner.instance.eras[1].GetComponent<spriteFadeEraStart>().fadeOut(0.01f);
            // Later code that reads earthForElements sees the new era object from this point on.
            dataAssigner.instance.earthForElements = dataAssigner.instance.eras[1];
            dataAssigner.instance.writenAges[0].SetActive(false);
            dataAssigner.instance.writenAges[1].SetActive(true);
        }
        else if (lvlNo % 20 == 11)
        {
            //age transition
            for (int i = 0; i < 12; i++)
            {
                dataAssigner.instance.char1SpritesRend[i].DOFade(0f, 0.01f);
                dataAssigner.instance.char1SpritesRend[i].sprite = dataAssigner.instance.char3Sprites[i];
            }
            dataAssigner.instance.eras[2].gameObject.SetActive(true);
            dataAssigner.instance.eras[2].GetComponent<spriteFadeEraStart>().fadeOut(0.01f);
            dataAssigner.instance.earthForElements = dataAssigner.instance.eras[2];
            dataAssigner.instance.writenAges[1].SetActive(false);
            dataAssigner.instance.writenAges[2].SetActive(true);
        }
        else if (lvlNo % 20 == 16)
        {
            //age transition
            for (int i = 0; i < 12; i++)
            {
                dataAssigner.instance.char1SpritesRend[i].DOFade(0f, 0.01f);
                dataAssigner.instance.char1SpritesRend[i].sprite = dataAssigner.instance.char4Sprites[i];
            }
            dataAssigner.instance.writenAges[2].SetActive(false);
            dataAssigner.instance.writenAges[3].SetActive(true);
            dataAssigner.instance.eras[3].gameObject.SetActive(true);
            dataAssigner.instance.eras[3].GetComponent<spriteFadeEraStart>().fadeOut(0.01f);
            dataAssigner.instance.earthForElements = dataAssigner.instance.eras[3];
        }
        else if (lvlNo % 20 == 1)
        {
            //age transition
            for (int i = 0; i < 12; i++)
            {
                dataAssigner.instance.char1SpritesRend[i].DOFade(0f, 0.01f);
                dataAssigner.instance.char1SpritesRend[i].sprite = dataAssigner.instance.char1Sprites[i];
            }
            dataAssigner.instance.writenAges[3].SetActive(false);
            dataAssigner.instance.writenAges[0].SetActive(true);
            dataAssigner.instance.eras[0].gameObject.SetActive(true);
            dataAssigner.instance.eras[0].GetComponent<spriteFadeEraStart>().fadeOut(0.01f);
            dataAssigner.instance.earthForElements = dataAssigner.instance.eras[0];
        }
    }
    public void levelUpBtn()
    {
        // Levelling is blocked while the bonus, offline bonus or graph panel is open. In that case
        // the button instead plays the animation on the open panel's third child.
        if (!dataAssigner.instance.bonusPanel.activeSelf && !dataAssigner.instance.offlineBonusPanel.activeSelf && !dataAssigner.instance.lvlProgGraph.activeSelf)
        {
            dataAssigner.instance.analytics.EndLevel();
            // The maximum is extended before the level number changes. For example, 200 plus a
            // fillValue of 50 gives 250.
            PlayerPrefs.SetFloat("sliderMaxVal", (PlayerPrefs.GetFloat("sliderMaxVal") + PlayerPrefs.GetFloat("fillValue")));
            lvlSlider.maxValue = PlayerPrefs.GetFloat("sliderMaxVal");
            lvlSlider.value = 0;
            dataAssigner.instance.lvlUpBtn.gameObject.GetComponent<Animation>().Stop();
            dataAssigner.instance.lvlUpOffBtn.SetActive(true);
            dataAssigner.instance.lvlUpBtn.gameObject.GetComponent<RectTransform>().localScale = dataAssigner.instance.lvlUpOffBtn.gameObject.GetComponent<RectTransform>().localScale;
            dataAssigner.instance.lvlUpOffBtn.SetActive(true);
            // The panel is shown before "levelNo" is incremented, and it displays the stored
            // "lvlUpCash".
            lvlUpPanel();
            // The key is incremented first, then the field and label are refreshed from it.
            // lvlUpChanges reads the new number, so going from level 3 to 4 brings out the evening
            // sun.
            PlayerPrefs.SetInt("levelNo", (PlayerPrefs.GetInt("levelNo") + 1));
            LevelNo = PlayerPrefs.GetInt("levelNo");
            levelText.text = LevelNo.ToString();
            lvlUpChanges();
            if (LifeBar.instance.isTutorial && LifeBar.instance.tutScrol.getOrderFlag() == 5)
            {
                // Completing a level-up during tutorial step 5 moves the tutorial on.
                LifeBar.instance.tutScrol.setNextTutorial();
                LifeBar.instance.checkTutrial();
            }
        }
        else if (dataAssigner.instance.bonusPanel.activeSelf)
        {
            dataAssigner.instance.bonusPanel.transform.GetChild(2).GetComponent<Animation>().Play();
        }
        else if (dataAssigner.instance.offlineBonusPanel.activeSelf)
        {
            dataAssigner.instance.offlineBonusPanel.transform.GetChild(2).GetComponent<Animation>().Play();
        } // check if any panel is open and play the button animation
    }
    void lvlUpChanges()
    {
        int levelNo = PlayerPrefs.GetInt("levelNo");
        if (levelNo >= 11)
        {
            dataAssigner.instance.fatFree.gameObject.SetActive(true);
        }
        // This is the only place the evening sun is shown and positioned for remainder 4;
        // sunMovement leaves it alone.
        if (levelNo % 5 == 4)
        {
            sunEvening.gameObject.SetActive(true);
            sun.gameObject.SetActive(false);
            sunEvening.transform.position = endPos.position;
        }
    }
    public void change_Skybox()
    {
        int LevelNo = PlayerPrefs.GetInt("levelNo");
        // All five remainders are covered: 4 is evening with rain particles, 0 is night with the
        // second particle system, and 1 to 3 are daytime with clouds.
        if (LevelNo % 5 == 4)
        {
            RenderSettings.skybox = skyBoxes[1]; // 0 - A (Noon), 1 - C (evening), 2 - night
            weatherParticles[0].Play();
            cloudsObj.SetActive(false);
        }
        else if (LevelNo % 5 == 0)
        {
            RenderSettings.skybox = skyBoxes[2];
            weatherParticles[0].Stop();
            weatherParticles[1].Play();
            cloudsObj.SetActive(false);
        }
        else if (LevelNo % 5 == 1 || LevelNo % 5 == 2 || LevelNo % 5 == 3)
        {
            RenderSettings.skybox = skyBoxes[0];
            weatherParticles[0].Stop();
            weatherParticles[1].Stop();
            cloudsObj.SetActive(true);
        }
    }

    public void lvlCollectChanges()
    {
        distFlag = false;
        lvlProgGraph();
        changePPBEffect();
    }
    public void changePPBEffect()
    {
        int LevelNo = PlayerPrefs.GetInt("levelNo");
        // transition phase only
        if (LevelNo % 5 != 1)
        {
            PPB.Change_Background_Effect();
            change_Skybox();
        }
    }
    public void lvlProgGraph()
    {
        int lvlNo = PlayerPrefs.GetInt("levelNo");
        // The residues 1, 6, 11 and 16 mod 20 are every fifth level starting at 1.
        if (lvlNo % 20 == 6 || lvlNo % 20 == 11 || lvlNo % 20 == 16 || lvlNo % 20 == 1)
        {
            // call graph
            dataAssigner.instance.lvlProgGraph.SetActive(true);
            // Both bonus keys are reset to 0 whenever an era graph opens.
            PlayerPrefs.SetInt("bonusFirstAnim", 0);
            PlayerPrefs.SetInt("bonusEraActive", 0);
            dataAssigner.instance.bonusBtn.SetActive(false);
        }
    }
    public void closeGraph()
    {
        dataAssigner.instance.lvlProgGraph.SetActive(false);
        // The graph is hidden, then the era sprites are swapped, and only then do the background
        // effect and skybox change.
        fadeOutInst();
        PPB.Change_Background_Effect();
        change_Skybox();
        LifeBar.instance.investCounterCheck();
    }
    void lvlUpPanel()
    {
        dataAssigner.instance.lvlUpPanel.SetActive(true);
        // The label shows "$ " followed by the stored integer cash value.
        dataAssigner.instance.lvlUpCollectScoreText.text = "$ " + PlayerPrefs.GetInt("lvlUpCash").ToString();
    }
    void firstTimeCall()
    {
        // A level of 0 is also what GetInt returns for a missing key. It is replaced by level 1,
        // with a fill step of 50 and a maximum of 200.
        if (PlayerPrefs.GetInt("levelNo") == 0)
        {
            PlayerPrefs.SetInt("levelNo", 1);
            PlayerPrefs.SetFloat("fillValue", 50);
            PlayerPrefs.SetFloat("sliderMaxVal", 200f);
            Debug.Log("lvlFirst");
        }
    }
    public void fasterLvl()
    {
        // Cuts fillValue by the percentage stored in "lvlBoostText", for example 50 minus 20
        // percent gives 40. Because fillValue is added to the maximum on each level-up, later
        // levels grow by less. The guard is checked only before the cut, so 12 minus 50 percent
        // yields 6.
        if (PlayerPrefs.GetFloat("fillValue") > 10)
        {
            float val = PlayerPrefs.GetFloat("fillValue"); //get present val
            PlayerPrefs.SetFloat("fillValue", val - (PlayerPrefs.GetFloat("fillValue") * (PlayerPrefs.GetFloat("lvlBoostText") / 100)));
        }
    }

    #region SAVE VALUES
    void saveVal()
    {
        // Stores the current progress and level number, which getValues reads back on the next
        // start.
        PlayerPrefs.SetFloat("levelFill", lvlSlider.value);
        PlayerPrefs.SetInt("levelNo", LevelNo);
    }
    #endregion GETSAVEVAL

    private void LateUpdate()
    {
        // Called every frame, so the offline manager, coin collector and this bar save their
        // values continuously.
        offline.saveVal();
        collector.saveVal();
        saveVal();
    }
}
