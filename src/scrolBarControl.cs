/*
 * Drives a UI scroll bar that switches between the booster and upgrade panels, and runs a six-step
 * tutorial over it. Tab buttons and the tutorial set a target value and raise a flag. Update then
 * eases the bar toward that target for half a second and sets the tab sprites from the bar's
 * position. SetOrderFlag and setNextTutorial move one "current step" flag along. TutFunc shows
 * that step's images and locks every tutorial button except the one for that step.
 * LifeBar.fillControlForTutorial is raised while a step is shown and lowered when the player moves
 * on.
 */
using UnityEngine;
using UnityEngine.UI;



    public class scrolBarControl : MonoBehaviour {

        /// <summary>
        /// Indexes of tutBtns, FingerImg and tutExplanationImgs match tutorial step numbers 0–5.
        /// </summary>
        public Button[] tutBtns;
        public Scrollbar scrolBar;
        public Sprite[] pressedSprites;
        public Sprite[] unPressedSprites;
        public GameObject[] FingerImg;
        public GameObject[]screenCoverImgs;
        public GameObject[]tutExplanationImgs;

        private GameObject boosterBtn;
        private GameObject upgradeBtn;
        /// <summary>
        /// One timer is shared by all three glides; the flags below only choose whether a glide is
        /// running.
        /// </summary>
        private float time;
        private float lerpVal;
        private bool boosterScrolFlag;
        private bool upgradesScrolFlag;
        private bool tutorialScrolFlag;
        private bool scMoveFlag;



        //privates
        float[] orderedScrolValues = new float[] { 0.43f, 0.215f, 0.66f, 0 };
        /// <summary>
        /// One entry per tutorial step; step 0 starts as current.
        /// </summary>
        bool[] orderControlFlags = new bool[] { true,false,false,false,false,false };


        void Start()
        {
            boosterBtn = transform.GetChild(0).gameObject;
            upgradeBtn = transform.GetChild(1).gameObject;



    }

        void Update()
        {
            if (boosterScrolFlag)
            {
                time += Time.deltaTime;
                // The interpolation factor is the time elapsed since the glide began, so each
                // frame closes a larger share of the remaining gap. At 60 fps the first frame
                // moves about 1.7% of the way, and by 0.5 s each frame moves half of what is left.
                scrolBar.value = Mathf.Lerp(scrolBar.value, lerpVal, time);

            }
            if (upgradesScrolFlag)
            {
                time += Time.deltaTime;
                scrolBar.value = Mathf.Lerp(scrolBar.value, lerpVal, time);

            }
            if (tutorialScrolFlag)
            {
                time += Time.deltaTime;
                scrolBar.value = Mathf.Lerp(scrolBar.value, lerpVal, time);
            }
            // After half a second every glide stops together and the timer resets for the next
            // request.
            if (time > .5f)
            {
                boosterScrolFlag = false;
                upgradesScrolFlag = false;
                tutorialScrolFlag = false;
                time = 0;
            }

            // The tab sprites follow the bar's actual value, not which button was pressed. A value
            // of exactly 0.43 (step 0's target) still highlights the booster tab.
            if (scrolBar.value > .43f)
            {
           
                upgradeBtn.GetComponent<Image>().sprite = pressedSprites[1];
                boosterBtn.GetComponent<Image>().sprite = unPressedSprites[0];
            }
            else
            {
                
                boosterBtn.GetComponent<Image>().sprite = pressedSprites[0];
                upgradeBtn.GetComponent<Image>().sprite = unPressedSprites[1];
            }
        }

        /// <summary>
        /// The sprites are set at once for instant feedback. Update overrides them every frame from
        /// the bar's value.
        /// </summary>
        public void boosterScrol(float scValue)
        {
            lerpVal = scValue;
            boosterScrolFlag = true;
        boosterBtn.GetComponent<Image>().sprite = pressedSprites[0];
        upgradeBtn.GetComponent<Image>().sprite = unPressedSprites[1];


    }
        public void upgradesScrol(float scValue)
        {

       upgradeBtn.GetComponent<Image>().sprite = pressedSprites[1];
        boosterBtn.GetComponent<Image>().sprite = unPressedSprites[0];

        lerpVal = scValue;
        upgradesScrolFlag = true;

       
    }

    /// <summary>
    /// Private, so only TutFunc uses it.
    /// </summary>
    private void TutorialPlace(float val)
    {

        lerpVal = val;
        tutorialScrolFlag = true;

    }




    //tutorial

    //orders control

    public void SetOrderFlag(int order)
    {
        // flag at [order] will be true and the all other flags are gonna be false!

        orderControlFlags[order] = true;

        // Clearing runs after the set, so the array ends with exactly one true entry. An order
        // outside 0–5 throws on the assignment above before anything is cleared.
        for (int j = 0; j < orderControlFlags.Length; j++)
        {
            if (j != order) {
                orderControlFlags[j] = false;
            }
                
        }

    }
    /// <summary>
    /// Returns the lowest true index. Because every flag can be false, the default 0 also stands
    /// for "none set".
    /// </summary>
    public int getOrderFlag()
    {

        int orderFlag = 0;

        if (orderControlFlags[0] == true)
        {
            orderFlag = 0;
        }
        else if (orderControlFlags[1] == true)
        {
            orderFlag = 1;
        }
        else if (orderControlFlags[2] == true)
        {
            orderFlag = 2;
        }
        else if (orderControlFlags[3] == true)
        {
            orderFlag = 3;
        }
        else if (orderControlFlags[4] == true)
        {
            orderFlag = 4;
        }
        else if (orderControlFlags[5] == true)
        {
            orderFlag = 5;
        }

        return orderFlag;

    }


    //tutorial visualizing


    public void TutFunc()
    {


        // Steps 0–2 share cover 0, and steps 3, 4 and 5 use covers 1, 2 and 3. Buttons are only
        // switched off here; setNextTutorial turns them back on.
        if (orderControlFlags[0] == true)
        {

            tutExplanationImgs[0].SetActive(true);
            screenCoverImgs[0].SetActive(true);
            FingerImg[0].SetActive(true);
            TutorialPlace(orderedScrolValues[0]);
            

            for (int j = 0; j < tutBtns.Length; j++)
            {
                if (j != 0) {
                    tutBtns[j].interactable = false;
                }
                  

            }



        }
        else if (orderControlFlags[1] == true)
        {



            tutExplanationImgs[1].SetActive(true);
            screenCoverImgs[0].SetActive(true);
            FingerImg[1].SetActive(true);
            TutorialPlace(orderedScrolValues[1]);

            for (int j = 0; j < tutBtns.Length; j++)
            {
                if (j != 1) {
                    tutBtns[j].interactable = false;
                }
                  
            }
        }
        else if (orderControlFlags[2] == true)
        {



            tutExplanationImgs[2].SetActive(true);
            screenCoverImgs[0].SetActive(true);
            FingerImg[2].SetActive(true);
            TutorialPlace(orderedScrolValues[2]);

            for (int j = 0; j < tutBtns.Length; j++)
            {
                if (j != 2) {
                    tutBtns[j].interactable = false;
                }
                 
            }
        }
        else if (orderControlFlags[3] == true)
        {



            tutExplanationImgs[3].SetActive(true);
            screenCoverImgs[1].SetActive(true);
            FingerImg[3].SetActive(true);
            TutorialPlace(orderedScrolValues[3]);

            for (int j = 0; j < tutBtns.Length; j++) {
                if (j != 3)
                {
                    tutBtns[j].interactable = false;
                }
                    
            }

        }
        else if (orderControlFlags[4] == true)
        {
            // Steps 4 and 5 do not move the scroll bar; it stays where the earlier steps left it.
            tutExplanationImgs[4].SetActive(true);
            screenCoverImgs[2].SetActive(true);
            FingerImg[4].SetActive(true);

            for (int j = 0; j < tutBtns.Length; j++)
            {
                if (j != 4) {
                    tutBtns[j].interactable = false;
                }      
            }



        }
        else if (orderControlFlags[5] == true)
        {
            tutExplanationImgs[5].SetActive(true);
            screenCoverImgs[3].SetActive(true);
            FingerImg[5].SetActive(true);

            for (int j = 0; j < tutBtns.Length; j++)
            {
                if (j != 5)
                {
                    tutBtns[j].interactable = false;
                }
   
            }



        }

        // This is set after any step's visuals, including the case where no flag is true.
        LifeBar.instance.fillControlForTutorial = true;

       


    }


        //btn action

        public void setNextTutorial()
    {
        

        // The LifeBar flag is lowered before the step advances. It stays low until TutFunc shows
        // the next step.
        LifeBar.instance.fillControlForTutorial = false;


        // Each step moves to the next one (0→1 … 4→5). SetOrderFlag clears the old flag, so only
        // one branch runs.
        if (orderControlFlags[0] == true)
        {
            SetOrderFlag(1);
        }

    else if (orderControlFlags[1] == true)
        {

            SetOrderFlag(2);


        }

    else


    if (orderControlFlags[2] == true)
        {

            SetOrderFlag(3);


    }

    else


    if (orderControlFlags[3] == true)
        {

            SetOrderFlag(4);


    }

    else


    if (orderControlFlags[4] == true)
        {

            SetOrderFlag(5);



    }
    else


    if (orderControlFlags[5] == true)
    {
                
            // On the last step the order flag stays at 5. The saved isTutorial value of 1,
            // followed by checkTutrial, is what ends the tutorial.
            PlayerPrefs.SetInt("isTutorial", 1);

            LifeBar.instance.checkTutrial();
           

        }


        // This cleanup runs for every step, hiding all overlays and freeing all buttons. The next
        // step appears only when TutFunc is called again.
        for (int j = 0; j < tutBtns.Length; j++)
            {
                tutBtns[j].interactable = true;
            }
        

       for (int j = 0; j < screenCoverImgs.Length; j++)
            {
                screenCoverImgs[j].SetActive(false);
            }

       for (int j = 0; j < tutExplanationImgs.Length; j++)
            {
                tutExplanationImgs[j].SetActive(false);
            }

       for (int j = 0; j < FingerImg.Length; j++)
            {
                FingerImg[j].SetActive(false);
            }



    }


}
