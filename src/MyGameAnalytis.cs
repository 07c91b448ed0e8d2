/*
 * Initializes GameAnalytics half a second after Start and sends a Game Start progression event;
 * EndLevel sends a Complete event tagged with the saved levelNo, which is 0 if unset.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class MyGameAnalytis :MonoBehaviour

{

	// Use this for initialization
	void Start ()
    {
        Invoke("executeNow", 0.5f);

    }

    void executeNow()
    {
        GameAnalytics.Initialize();
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "Game Start");

     }

    public void EndLevel()
    {
        int Lvl = PlayerPrefs.GetInt("levelNo");


        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "Level Completed " + Lvl);

    }


    public void failLevel()
    {

    }
}
