/*
 * Drives a bonus meter. Each trigger contact with an Upgrade-tagged collider adds a payout to a
 * saved total, which is shown on a slider and a radial fill image, and shows a "+N" label. Start
 * takes the bonus button's child parts from dataAssigner, sets the slider range and then restores
 * the saved total. When the meter is within 50 of full, the button lights up. BonusPressed stores
 * the full amount, resets the meter and opens the panel, and BonusCollectPressed or Bonus2XPressed
 * pays that amount, single or doubled, into LifeBar's score.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class coinCollector : MonoBehaviour
{
    /// <summary>
    /// Floating label slots, paired by index with coinShow. Slot 0 is used first, and slot 1 only
    /// while slot 0 is still showing.
    /// </summary>
    public GameObject[] investmntTxtShow;

    GameObject bonusFillObj;
    Image bonusFillImg;
    public GameObject[] coinShow;
    internal Slider bonusFillSlider;
    /// <summary>
    /// Running meter total, copied into the slider value and written under the bonusMoney key by
    /// saveVal.
    /// </summary>
    int bonusMoney;
    ParticleSystem bonusParticles;

    GameObject greyBg;
    int addMoneyParam;
    /// <summary>
    /// True while the bonus panel is open, and OnTriggerEnter2D adds no money during that time.
    /// </summary>
    bool bonusPanelFlag;
    /// <summary>
    /// Set once the half-full bird has been spawned, so it appears once per fill cycle;
    /// BonusPressed clears it.
    /// </summary>
    bool birdFlag;
    /// <summary>
    /// Payout captured when the panel opens, before the meter range is recomputed.
    /// </summary>
    float collectMoney;
    // Use this for initialization
    void Start()
    {
        greyBg = dataAssigner.instance.bonusBtn.transform.GetChild(0).gameObject;
        bonusFillObj = dataAssigner.instance.bonusBtn.transform.GetChild(3).gameObject;
        bonusFillImg = bonusFillObj.GetComponent<Image>();
        bonusFillSlider = dataAssigner.instance.bonusBtn.transform.GetChild(1).GetComponent<Slider>();
        bonusParticles = dataAssigner.instance.bonusBtn.transform.GetChild(2).GetComponent<ParticleSystem>();
        // The range must be set before the value, because the slider clamps its value to maxValue
        // and would otherwise cut down a saved total above the default range.
        setSliderMaxValue();
        bonusMoney = PlayerPrefs.GetInt("bonusMoney");
        bonusFillSlider.value = bonusMoney;
        fillImg();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Upgrade"))
        {
            if (!bonusPanelFlag)
            {
                addMoney();
                // If both slots are already active, slot 1 is reused and its text is replaced.
                if (coinShow[0].activeSelf)
                {
                    coinShow[1].SetActive(true);
                    investmntTxtShow[1].SetActive(true);
                    investmntTxtShow[1].GetComponent<Text>().text =
                    "+" + addMoneyParam;
                }
                else
                {
                    coinShow[0].SetActive(true);
                    investmntTxtShow[0].SetActive(true);
                    investmntTxtShow[0].GetComponent<Text>().text =
                    "+" + addMoneyParam;
                }
            }
            fillImg();
        }
    }

    void Update()
    {
    }

    void fillImg()
    {
        // For example, 500 on a 1000 range gives a fill of 0.5.
        float fill = bonusFillSlider.value / bonusFillSlider.maxValue;
        bonusFillImg.fillAmount = fill;
    }

    void addMoney()
    {
        // Spawns a bird once per cycle at half of maxValue, and uses the second prefab when the
        // first is still active.
        if (bonusFillSlider.value >= bonusFillSlider.maxValue / 2 && !birdFlag)
        {
            if (!dataAssigner.instance.birdInsPrefab.activeSelf)
            {
                dataAssigner.instance.birdInsPrefab.SetActive(true);
            }
            else
            {
                dataAssigner.instance.birdInsPrefab1.SetActive(true);
            }

            birdFlag = true;
        }
        // Within 50 of full the total stops growing; the button is enabled and animated instead,
        // and the payout is computed only for the label.
        if (bonusFillSlider.value >= bonusFillSlider.maxValue - 50)
        {
            bonusFillObj.GetComponent<Button>().interactable = true;
            bonusFillObj.GetComponent<Animation>().Play();
            bonusParticles.Play();
            greyBg.SetActive(false);
            // With investmentMul 3 this is 30 + 30 = 60.
            addMoneyParam = 30 + (PlayerPrefs.GetInt("investmentMul") * 10);
            if (LifeBar.instance.isTutorial)
            {
                if (LifeBar.instance.tutScrol.getOrderFlag() == 4)
                {
                    LifeBar.instance.tutScrol.TutFunc();
                }
            }
        }
        else
        {
            addMoneyParam = 30 + (PlayerPrefs.GetInt("investmentMul") * 10);
            bonusMoney += addMoneyParam;
            bonusFillSlider.value = bonusMoney;
            // Turns the button back off if it was left enabled.
            if (bonusFillObj.GetComponent<Button>().interactable)
            {
                bonusFillObj.GetComponent<Button>().interactable = false;
                bonusFillObj.GetComponent<Animation>().Stop();
            }
        }
    }
    void setSliderMaxValue()
    {
        // With investmentMul 3, a zero investmentCounter gives a range of 1003 and a birdMoney of
        // 501 (integer division); otherwise the range is 1000 + 1500 = 2500 and birdMoney is 1250.
        if (PlayerPrefs.GetInt("investmentCounter") == 0)
        {
            bonusFillSlider.maxValue = 1000 + PlayerPrefs.GetInt("investmentMul");
            dataAssigner.instance.birdMoney = (1000 + PlayerPrefs.GetInt("investmentMul")) / 2;
        }
        else
        {
            bonusFillSlider.maxValue = 1000 + PlayerPrefs.GetInt("investmentMul") * 500;
            dataAssigner.instance.birdMoney = (1000 + PlayerPrefs.GetInt("investmentMul") * 500) / 2;
        }
    }
    internal void saveVal()
    {
        PlayerPrefs.SetInt("bonusMoney", bonusMoney);
    }
    #region "btnFunc"
    public void BonusPressed()
    {
        // Opening is blocked while the level-up panel, offline bonus panel or progress graph is
        // shown. For the first two, the animation on their child 2 plays instead, and for the
        // graph nothing happens.
        if (!dataAssigner.instance.lvlUpPanel.activeSelf
            && !dataAssigner.instance.offlineBonusPanel.activeSelf
            && !dataAssigner.instance.lvlProgGraph.activeSelf)
        {
            bonusPanelFlag = true;
            dataAssigner.instance.bonusPanel.SetActive(true);
            // Captured before setSliderMaxValue runs below, so the payout is the range the meter
            // was filled against, even if the investment values have changed.
            collectMoney = bonusFillSlider.maxValue;
            dataAssigner.instance.bonusPanel.transform.GetChild(1).
                GetComponent<Text>().text = "$ " + bonusFillSlider.maxValue;
            bonusFillImg.fillAmount = 0;
            bonusFillSlider.value = 0;
            bonusMoney = 0;
            birdFlag = false;
            setSliderMaxValue();
            bonusFillObj.GetComponent<Button>().interactable = false;
            bonusFillObj.GetComponent<Animation>().Stop();
            bonusParticles.Stop();
            greyBg.SetActive(true);
            bonusFillObj.transform.rotation = Quaternion.Euler(0, 0, 0.409f);
            if (LifeBar.instance.isTutorial)
            {
                if (LifeBar.instance.tutScrol.getOrderFlag() == 4)
                {
                    LifeBar.instance.tutScrol.setNextTutorial();
                }
            }
        }
        else if (dataAssigner.instance.lvlUpPanel.activeSelf)
        {
            dataAssigner.instance.lvlUpPanel.transform.GetChild(2).GetComponent<Animation>().Play();
        }
        else if (dataAssigner.instance.offlineBonusPanel.activeSelf)
        {
            dataAssigner.instance.offlineBonusPanel.transform.GetChild(2).GetComponent<Animation>().Play();
        }
    }

    public void BonusCollectPressed()
    {
        bonusPanelFlag = false;
        dataAssigner.instance.bonusPanel.transform.GetChild(2).GetComponent<Animation>().Stop();
        dataAssigner.instance.bonusPanel.transform.GetChild(2).localScale = Vector3.one;
        dataAssigner.instance.bonusPanel.SetActive(false);
        dataAssigner.instance.playCoinParticles();
        print("bonus\t" + collectMoney);
        // Clearing bonusPanelFlag above lets triggers add money again.
        LifeBar.instance.setScore(((int)collectMoney), false);
        bonusFillImg.fillAmount = 0;
    }

    public void Bonus2XPressed()
    {
        bonusPanelFlag = false;
        dataAssigner.instance.bonusPanel.transform.GetChild(2).GetComponent<Animation>().Stop();
        dataAssigner.instance.bonusPanel.transform.GetChild(2).localScale = Vector3.one;
        dataAssigner.instance.bonusPanel.SetActive(false);
        dataAssigner.instance.playCoinParticles();
        // A 2500 payout becomes 5000.
        LifeBar.instance.setScore((int)(collectMoney * 2), false);
        bonusFillImg.fillAmount = 0;
    }
    #endregion
}
