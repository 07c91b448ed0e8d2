/*
 * Walks the six tutorial hints in order. Money, planet speed, bonus, heart rate and level fill are
 * seeded so each step comes within seconds, and the test checks that the other buttons refuse
 * clicks. A second test checks that the two tabs scroll the upgrade panel to opposite ends and
 * swap their pressed sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
    [Fact]
    public void TheSixStepsComeInOrderLockingTheOtherButtons()
    {
        FirstStart();
        // A fast planet and a nearly full bonus, so that the steps come soon.
        Restart(() =>
        {
            Money(3000);
            PlayerPrefs.SetFloat("earthSpeed", 40f);
            PlayerPrefs.SetInt("bonusMoney", 960);
            PlayerPrefs.SetFloat("beatText", 95f);
            PlayerPrefs.SetFloat("levelFill", 195f);
        });
        WaitUntil(() => Shown("tutHint0"), 3f);
        // Program.Click returns this message instead of clicking a button that isn't interactable,
        // so the test can assert that the tutorial locked it.
        Assert.Equal("energy is not interactable", Program.Click("energy"));
        Click("protein");
        // A hint hides as soon as its button is pressed, before the next hint shows.
        Assert.False(Shown("tutHint0"));
        WaitUntil(() => Shown("tutHint1"), 4f);
        Click("energy");
        WaitUntil(() => Shown("tutHint2"), 3f);
        Assert.Equal("water is not interactable", Program.Click("water"));
        Click("investment");
        WaitUntil(() => Shown("tutHint3"), 10f);
        Click("water");
        WaitUntil(() => Shown("tutHint4"), 10f);
        Click("bonus");
        Click("bonusCollect");
        WaitUntil(() => Shown("tutHint5"), 10f);
        // isTutorial stays 0 through all six steps; only the level-up click sets it to 1, which
        // also frees the other buttons again.
        Assert.Equal(0, PlayerPrefs.GetInt("isTutorial"));
        Click("levelUp");
        Assert.Equal(1, PlayerPrefs.GetInt("isTutorial"));
        Assert.False(Shown("tutHint5"));
        Assert.True(Find("protein").GetComponent<Button>().interactable);
    }

    [Fact]
    public void TheTabsScrollTheUpgradePanelAndSwapTheirSprites()
    {
        Play();
        Scrollbar scrollbar = Find("scrollbar").GetComponent<Scrollbar>();
        Click("upgradeTab");
        Wait(0.6f);
        // The upgrade tab sends the scrollbar to its top end and the booster tab to its bottom
        // end; the 0.6 s wait lets the scroll finish.
        Assert.InRange(scrollbar.value, 0.9f, 1f);
        Assert.Equal("upgradeTabPressed", Find("upgradeTab").GetComponent<Image>().sprite.name);
        Assert.Equal("boosterTabUnpressed", Find("boosterTab").GetComponent<Image>().sprite.name);

        Click("boosterTab");
        Wait(0.6f);
        Assert.InRange(scrollbar.value, 0f, 0.1f);
        Assert.Equal("upgradeTabUnpressed", Find("upgradeTab").GetComponent<Image>().sprite.name);
        Assert.Equal("boosterTabPressed", Find("boosterTab").GetComponent<Image>().sprite.name);
    }
}
