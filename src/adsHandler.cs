using UnityEngine;

/// <summary>
/// Routes a finished rewarded ad to the matching reward; first enabled instance becomes the
/// singleton.
/// </summary>
public class adsHandler : MonoBehaviour
{


    public static adsHandler instance;
    public coinCollector bonusReward;
    OfflineTimeManager offlineReward;



    void OnEnable()
    {

        if (instance == null)
        {
            instance = this;
        }

        // Needs an OfflineTimeManager on this same object for the offline x2 reward.
        offlineReward = GetComponent<OfflineTimeManager>();

    }





    /// <summary>
    /// Flags are checked in priority order; only the first true one is rewarded.
    /// </summary>
    public void reward()
    {

        // With no dataAssigner, nothing is granted.
        if (dataAssigner.instance == null)
        {


        }
        else
        {

            if (dataAssigner.instance.isBonusX2 == true)
            {
                bonusReward.Bonus2XPressed();
            }
            else if (dataAssigner.instance.isLevelUpX2 == true)
            {


                if (LifeBar.instance != null)
                {
                    LifeBar.instance.levelUpCollectBtnX2();
                }


            }
            else if (dataAssigner.instance.isOfflineX2 == true)
            {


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


}
