/*
 * Turns a finished rewarded ad into the matching payout. Buttons call the *VidPressed methods,
 * which set a flag on dataAssigner and ask ZalrefenSdk to show an ad. reward() then reads those
 * flags to choose whether to pay the bonus coins, the level-up doubling, the offline doubling, or
 * a LifeBar boost. The first enabled copy becomes the static instance.
 */
using UnityEngine;

public class adsHandler : MonoBehaviour
{


    public static adsHandler instance;
    public coinCollector bonusReward;
    OfflineTimeManager offlineReward;



    void OnEnable()
    {

        // Only the first copy to be enabled claims the static slot; later copies keep running but
        // are not reachable through instance.
        if (instance == null)
        {
            instance = this;
        }

        // This must sit on the same GameObject as OfflineTimeManager, or the offline branch of
        // reward() has nothing to call.
        offlineReward = GetComponent<OfflineTimeManager>();

    }





    /// <summary>
    /// Flags are checked in priority order; only the first true one is rewarded, and its flag is
    /// cleared so the next ad goes where it is asked for.
    /// </summary>
    public void reward()
    {

        // With no dataAssigner there are no flags to read, so nothing is paid.
        if (dataAssigner.instance == null)
        {


        }
        else
        {

            if (dataAssigner.instance.isBonusX2 == true)
            {
                dataAssigner.instance.isBonusX2 = false;
                bonusReward.Bonus2XPressed();
            }
            else if (dataAssigner.instance.isLevelUpX2 == true)
            {
                dataAssigner.instance.isLevelUpX2 = false;


                if (LifeBar.instance != null)
                {
                    LifeBar.instance.levelUpCollectBtnX2();
                }


            }
            else if (dataAssigner.instance.isOfflineX2 == true)
            {
                dataAssigner.instance.isOfflineX2 = false;


                offlineReward.collect2Xoffline();


            }
            else  if (dataAssigner.instance.isX3Counter)
            {
                if (LifeBar.instance != null)
                {
                    LifeBar.instance.BoostPressedX3();
                }
            }
              else  if (dataAssigner.instance.isX2Counter)
            {
                if (LifeBar.instance != null)
                {
                    LifeBar.instance.BoostPressedX2();
                }
            }

        }



    }


    public void isBonusX2VidPressed()
    {
        // When reward() runs, this flag makes it pick the bonus coin payout.
        dataAssigner.instance.isBonusX2 = true;
        ZalrefenSdk.Instance.showRewPriority();
    }
    public void isLevelUpX2VidPressed()
    {
        dataAssigner.instance.isLevelUpX2 = true;
        ZalrefenSdk.Instance.showRewPriority();
    }
    public void isOfflineX2VidPressed()
    {
        dataAssigner.instance.isOfflineX2 = true;
        ZalrefenSdk.Instance.showRewPriority();
    }
}
