/*
 * Drives the game from a first start and from seeded PlayerPrefs, and checks what the player sees.
 * The welcome panel holds income at zero, idle play moves the life fill and the distance, and the
 * score, fill, distance, price and level survive a restart.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartSeedsDefaultsOnceAndHoldsTheGameUntilWelcomeIsClosed()
    {
        FirstStart();
        Wait(2f);
        Assert.True(Shown("welcome"));
        Assert.False(Shown("offlinePanel"));
        // While the welcome panel is up, the score stays at 0 through two seconds, and every price
        // shows its first-start value.
        Assert.Equal(0, Score);
        Assert.Equal("$169", Label("proteinPrice"));
        Assert.Equal("$100", Label("energyPrice"));
        Assert.Equal("$1.20K", Label("investmentPrice"));
        Assert.Equal("$55.0K", Label("managementPrice"));
        Assert.Equal("15 Min", Label("managementLabel"));

        Click("welcomeClose");
        Wait(2f);
        Assert.False(Shown("welcome"));
        // Closing the panel lets income run, so two more seconds bring the score past 100.
        Assert.True(Score > 100);

        Restart();
        // The welcome panel comes only once: a restart after it was closed skips it and keeps the
        // earned score.
        Assert.False(Shown("welcome"));
        Assert.True(Score > 100);
    }

    [Fact]
    public void IdleRunEarnsAndRunsWithTheLifeFillWhileTheBarDrains()
    {
        Play(() =>
        {
            PlayerPrefs.SetInt("Distance", 990);
            PlayerPrefs.SetFloat("fillValueLife", 0.9f);
        });
        double before = Score;
        Wait(1f);
        // fillMul 3 at a fill near 0.9, 50 steps a second.
        Assert.InRange(Score - before, 120, 136);
        Assert.InRange(Fill("life"), 0.88f, 0.885f);
        Assert.True(Object.FindObjectOfType<levelBar>().lvlSlider.value > 0);
        Assert.EndsWith("M", Label("distance"));

        WaitUntil(() => Label("distance").EndsWith("KM"), 5f);
        // Seeded at 990 m, the run passes 1000 m within five seconds, and the label switches from
        // whole metres to kilometres with one decimal.
        Assert.Equal("1.0KM", Label("distance"));
    }

    [Fact]
    public void QuitAndRestartKeepsTheProgress()
    {
        Play(() =>
        {
            Money(1000);
            PlayerPrefs.SetFloat("levelFill", 199f);
        });
        LevelUp();
        Click("levelUpCollect");
        Wait(30f);
        // The quit comes straight after a purchase.
        Click("protein");
        double score = Score;
        // The parse after TrimEnd('M') holds only while the label is in metres; a "1.0KM" label
        // would leave "1.0K" and fail.
        int distance = int.Parse(Label("distance").TrimEnd('M'));
        float life = Fill("life");

        Restart();
        // The score may gain up to 20 across the restart but must not fall, so the protein
        // purchase made just before the quit has to be kept.
        Assert.InRange(Score, score, score + 20);
        Assert.Equal(life, Fill("life"), 2);
        // The label shows the distance again with the next metre.
        WaitUntil(() => Label("distance") != "", 2f);
        // The label is empty right after the restart and then shows the saved distance plus one
        // metre.
        Assert.Equal(distance + 1 + "M", Label("distance"));
        Assert.Equal("$225", Label("proteinPrice"));
        Assert.Equal("2", Label("levelNo"));
    }
}
