/*
 * Drives the rewarded-ad features through the SDK class, whose ads here pay at once: the x2 and x3
 * boosts, checked against idle income and the Distance pref, and the offline-earnings panel shown
 * after a restart with an earlier close time. Each check measures the money gained against the
 * idle income of an equal span, so only what a boost or payout adds is tested.
 */
using System;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
    [Fact]
    public void BoostsByAdAddMoneyAndMetresWhileTheirTimersRun()
    {
        Play(() =>
        {
            PlayerPrefs.SetInt("levelNo", 2);
            PlayerPrefs.SetFloat("distanceSpeed", 1f);
        });
        // With distanceSpeed at 1, one idle second adds 25 to Distance and the idle money that the
        // boosted seconds below are compared with.
        double score = Score;
        int distance = PlayerPrefs.GetInt("Distance");
        Wait(1f);
        double idle = Score - score;
        Assert.Equal(25, PlayerPrefs.GetInt("Distance") - distance);

        Click("x2Boost");
        Assert.True(Shown("x2Active"));
        score = Score;
        distance = PlayerPrefs.GetInt("Distance");
        Wait(1f);
        // While the x2 boost runs, the x3 button's fill reads 0. It is back at 1 once the x2 timer
        // has run out.
        Assert.Equal(0f, Fill("x3BoostFill"));
        Assert.Equal("29s", Label("x2BoostTimer"));
        // One more a step, and a metre more for each metre.
        Assert.InRange(Score - score - idle, 40, 65);
        Assert.Equal(50, PlayerPrefs.GetInt("Distance") - distance);
        // The extra 29.1 s pass the 30 s mark, so the label returns to its resting text and
        // x2Active is hidden.
        Wait(29.1f);
        Assert.Equal("30Sec", Label("x2BoostTimer"));
        Assert.False(Shown("x2Active"));
        Assert.Equal(1f, Fill("x3BoostFill"));

        Click("x3Boost");
        score = Score;
        distance = PlayerPrefs.GetInt("Distance");
        Wait(1f);
        Assert.Equal("59s", Label("x3BoostTimer"));
        Assert.InRange(Score - score - idle, 85, 115);
        // Three times the idle 25 for each second.
        Assert.Equal(75, PlayerPrefs.GetInt("Distance") - distance);
        Wait(59.1f);
        Assert.Equal("1Min", Label("x3BoostTimer"));
        Assert.False(Shown("x3Active"));
    }

    /// <summary>
    /// Moves appCloseTime back by that many seconds in ticks (100 s is 1,000,000,000 ticks), so the
    /// restart counts the gap as time away.
    /// </summary>
    void AwayFor(double seconds) => Restart(() =>
        PlayerPrefs.SetString("appCloseTime", (DateTime.Now.Ticks - (long)(seconds * TimeSpan.TicksPerSecond)).ToString()));

    /// <summary>What the click pays, less the income of the second before it.</summary>
    static double Paid(string button)
    {
        double score = Score;
        Wait(1.1f);
        double idle = Score - score;
        score = Score;
        // The click runs a frame: with 54 more, as many frames as the idle window.
        Click(button);
        Wait(1.08f);
        return Score - score - idle;
    }

    [Fact]
    public void ARestartAfterTimeAwayOffersHalfAMoneyASecond()
    {
        // Below half a fill the income is flat.
        Play(() => PlayerPrefs.SetFloat("fillValueLife", 0.4f));
        AwayFor(100);
        Wait(0.1f);
        Assert.True(Shown("offlinePanel"));
        // 100 s away at half a money a second gives the $50 that is offered.
        Assert.Equal("$50", Label("offlineCash"));
        Assert.Equal(50, Paid("offlineCollect"), 3);
        Assert.False(Shown("offlinePanel"));

        AwayFor(100);
        Wait(0.1f);
        // offlineX2 pays double for the same 100 s: 100.
        Assert.Equal(100, Paid("offlineX2"), 3);

        // After only 30 s away, the panel does not open.
        AwayFor(30);
        Wait(0.5f);
        Assert.False(Shown("offlinePanel"));
    }
}
