/*
 * Pays the player for time spent away from the app. On Start and on each resume, callInStart reads
 * the close time saved as ticks under appCloseTime, turns the gap into whole seconds and an
 * earning, and may open the offline bonus panel; pausing saves the time back. The collect buttons
 * close the panel and credit the earning, once or doubled, through LifeBar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OfflineTimeManager : MonoBehaviour
{ 

    ulong lastSavedTime;
    float timeInSeconds;
    int earning;
    bool offlinePanelFlag;
    string lastSavedTimeString;

    // Start is called before the first frame update
    void Start()
    {
        callInStart();

    }

    private void callInStart()
    {
        lastSavedTimeString = PlayerPrefs.GetString("appCloseTime");
        // A missing or unparseable value falls back to now, which gives a zero gap and no earning.
        if (!UInt64.TryParse(PlayerPrefs.GetString("appCloseTime"), out lastSavedTime))
        {
            lastSavedTime = (ulong)DateTime.Now.Ticks;
        }
        ulong CurrentTime = (ulong)DateTime.Now.Ticks;
        ulong timeDifference = CurrentTime - lastSavedTime;
        // Integer division drops the fraction, so 95,000,000 ticks give 9 s.
        timeInSeconds = timeDifference / (ulong)System.TimeSpan.TicksPerSecond;
        offlineEarning();

        // The first launch never shows the panel, because test is written only after this check;
        // on later runs the tutorial flag must also be 1 and the gap must exceed 40 s.
        if (PlayerPrefs.GetInt("test") == 1&& PlayerPrefs.GetInt("isTutorial")==1 &&  timeInSeconds > 40f )
            {
                StartCoroutine(showBonusPanel(0.1f));

            }
        PlayerPrefs.SetInt("test", 1);
    }


    // Update is called once per frame
    void Update()
    {
    }
    
    IEnumerator showBonusPanel(float time)
    {
        yield return new WaitForSeconds(time);
        dataAssigner.instance.offlineBonusPanel.SetActive(true);
        // While offlinePanelFlag is set, saveVal keeps the earlier close time, so unclaimed
        // time keeps counting from the original close.
        offlinePanelFlag = true;
        dataAssigner.instance.offlineBonusPanel.transform.GetChild(1).GetComponent<Text>().text = ("$" + earning.ToString());

    }

    private void offlineEarning()
    {
        float reward;
        //if difference is within 2 days 
        if (timeInSeconds <= 2 * 24 * 60 *60)
        {
             reward = timeInSeconds * 0.5f;
        }
        else
        {
            reward = 1 * 24 * 60 * 60;
        }
        // The cast truncates, so 41 s gives 20.
        earning = (int)reward;
        
    }

    public void collectEarningPressed()
    {
        dataAssigner.instance.offlineBonusPanel.transform.GetChild(2).GetComponent<Animation>().Stop();
        dataAssigner.instance.offlineBonusPanel.transform.GetChild(2).transform.localScale = Vector3.one;
        offlinePanelFlag = false;
        dataAssigner.instance.offlineBonusPanel.SetActive(false);
        dataAssigner.instance.playCoinParticles();
        //changing the value from UI
        LifeBar.instance.setScore(earning,false);

    }

    public void collect2Xoffline()
    {
        dataAssigner.instance.offlineBonusPanel.transform.GetChild(2).GetComponent<Animation>().Stop();
        dataAssigner.instance.offlineBonusPanel.transform.GetChild(2).transform.localScale = Vector3.one;
        offlinePanelFlag = false;
        dataAssigner.instance.offlineBonusPanel.SetActive(false);
        dataAssigner.instance.playCoinParticles();
        int reward = earning * 2;
        LifeBar.instance.setScore(reward, false);



    }

    internal void saveVal()
    {
        if (!(offlinePanelFlag))
        {
            PlayerPrefs.SetString("appCloseTime",  ((ulong)DateTime.Now.Ticks).ToString());
        }
        else
        {

            PlayerPrefs.SetString("appCloseTime", lastSavedTimeString);
        }
    }

    /// <summary>
    /// Resuming recomputes the offline pay, and pausing stores the close time.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        Debug.Log("Status: " + pause);
        if(!(pause))
        {
            callInStart();
        }
        else
        {
            saveVal();
        }
    }
}
