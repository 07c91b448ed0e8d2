/*
 * Checks single rules of the game through dataAssigner and the scene. These are the short forms of
 * money and management times, the quota that an investment counts towards, the two-day cap on
 * offline earnings, the era a saved level restarts in, which reward an ad pays, and that money
 * changes during a score tween are kept.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void PricesAndDurationsAreShortened()
    {
        Play();
        // Money keeps three significant figures with a K or M suffix: 1500 is 1.50K and 25,000,000
        // is 25.0M, while 80 stays as it is.
        Assert.Equal("80", Data.CurrencyToString(80));
        Assert.Equal("1.50K", Data.CurrencyToString(1500));
        Assert.Equal("184K", Data.CurrencyToString(184000));
        Assert.Equal("2.50M", Data.CurrencyToString(2500000));
        Assert.Equal("25.0M", Data.CurrencyToString(25000000));
        Assert.Equal("250M", Data.CurrencyToString(250000000));

        Text label = Find("managementLabel").GetComponent<Text>();
        // A negative time reads 0 Min. 3600 s still reads in minutes, and 7200 s switches to
        // hours.
        Data.managementTimeSet(-5f, label);
        Assert.Equal("0 Min", label.text);
        Data.managementTimeSet(3600f, label);
        Assert.Equal("60 Min", label.text);
        Data.managementTimeSet(7200f, label);
        Assert.Equal("2 Hr", label.text);
    }

    [Theory]
    [InlineData(1, 3, 3, 15f)]
    [InlineData(7, 5, 6, 60f)]
    [InlineData(21, 12, 12, 0f)]
    public void AnInvestmentCountsTowardsItsErasQuota(int level, int counter, int counted, float wait)
    {
        // Level 1 with the counter at 3, and level 21 with it at 12, leave the counter unchanged.
        // Level 7 with it at 5 raises it to 6.
        Play(() =>
        {
            PlayerPrefs.SetInt("levelNo", level);
            PlayerPrefs.SetInt("investmentCounter", counter);
            Money(10000);
        });
        Click("investment");
        Assert.Equal(counted, PlayerPrefs.GetInt("investmentCounter"));
        // The next investment waits 60 s after one within quota, 15 s otherwise, and not at all past level 20.
        if (wait > 0f)
        {
            Wait(wait - 1f);
            // One second before the wait ends the fill is still 0; 1.1 s later it has begun.
            Assert.Equal(0f, Fill("investmentFill"));
        }
        Wait(1.1f);
        Assert.True(Fill("investmentFill") > 0f);
    }

    [Fact]
    public void OfflineEarningsAreCappedAfterTwoDays()
    {
        Play();
        Restart(() => PlayerPrefs.SetString("appCloseTime", DateTime.Now.AddDays(-3).Ticks.ToString()));
        Wait(0.1f);
        // Three days away are cut to two: 172,800 s at half a money a second is 86,400.
        Assert.Equal("$86400", Label("offlineCash"));
    }

    [Theory]
    [InlineData(5, 0)]
    [InlineData(6, 1)]
    [InlineData(15, 2)]
    [InlineData(16, 3)]
    [InlineData(20, 3)]
    public void ALevelRestartsInItsEra(int level, int era)
    {
        // Levels 5 and 6 fall on either side of the first era change, and 15 and 16 on either side
        // of the change into era 3, where 20 still is. Only the matching eras entry and age label
        // are active.
        Play(() => PlayerPrefs.SetInt("levelNo", level));
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(i == era, Data.eras[i].gameObject.activeSelf);
            Assert.Equal(i == era, Shown("age" + (i + 1)));
        }
        Assert.Same(Data.eras[era], Data.earthForElements);
        Assert.Equal("char" + (era + 1) + "_1", Data.char1SpritesRend[0].sprite.name);
    }

    [Fact]
    public void EachRewardedAdGoesToTheRewardAskedFor()
    {
        Play(() => PlayerPrefs.SetFloat("levelFill", 199f));
        LevelUp();
        Click("levelUpX2");
        // After levelUpX2, the saved lvlUpCash must not change when a later ad is for the x2
        // boost.
        int cash = PlayerPrefs.GetInt("lvlUpCash");
        Click("x2Boost");
        Assert.True(Shown("x2Active"));
        Assert.Equal(cash, PlayerPrefs.GetInt("lvlUpCash"));
    }

    [Fact]
    public void IncomeAndPurchasesDuringAScoreTweenAreKept()
    {
        Play(() => Money(200));
        // The cave tap starts a score tween. Protein is bought during it, and the tap, the
        // purchase and the income must all survive the tween.
        double score = Score;
        Tap("cave");
        Click("protein");
        Wait(1.1f);
        // +50 for the tap, -169 for protein, and about 90 of income.
        Assert.InRange(Score - score, 50 - 169 + 60, 50 - 169 + 110);
    }
}
