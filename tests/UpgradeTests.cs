/*
 * Checks each upgrade button against seeded PlayerPrefs. For each, it checks what the button takes
 * from the score, the next price and label it shows, and the value it changes. That value is read
 * back from PlayerPrefs, from a scene object, or from the fills over the following seconds.
 * Several tests also take the refusal paths: a price the score can't pay, a level too low, or a
 * quota timer still running.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
    [Fact]
    public void ProteinTakesItsPriceRaisesTheFillAndSquaresTheNextMultiplier()
    {
        Play(() =>
        {
            Money(200);
            PlayerPrefs.SetFloat("fillValueLife", 0.3f);
        });
        // The click's frame earns 1.5, as every frame below half a fill.
        double score = Score;
        Click("protein");
        // With 200 in hand, the 169 price is taken at once, and the price and label move to their
        // next step.
        Assert.Equal(score - 169 + 1.5, Score);
        Assert.Equal("$225", Label("proteinPrice"));
        Assert.Equal("1.5 kDa", Label("proteinLabel"));
        Wait(1f);
        Assert.True(Fill("life") > 0.3f);

        // Too little money: the score shows its warning and nothing is taken.
        score = Score;
        Click("protein");
        // The score can't cover 225 here, so only the frame's 1.5 is added and the price stays.
        Assert.Equal(score + 1.5, Score);
        Assert.Equal("$225", Label("proteinPrice"));
        Assert.True(Find("score").GetComponent<Animation>().isPlaying);
        Wait(0.1f);
        // After 0.1 s the warning has turned the score text red.
        Assert.Equal(Color.red, Find("score").GetComponent<UnityEngine.UI.Text>().color);
    }

    [Fact]
    public void EnergyDoublesTheIncomeForAWhile()
    {
        Play(() => Money(100));
        double score = Score;
        Wait(1f);
        double idle = Score - score;
        Click("energy");
        Assert.Equal("$226", Label("energyPrice"));
        Assert.Equal("6 cal", Label("energyLabel"));
        score = Score;
        Wait(1f);
        // The second after the click earns about twice the idle second. The second starting six
        // seconds later earns about the idle rate again, so the boost has ended within six seconds
        // of the click.
        Assert.InRange(Score - score, 1.9 * idle, 2.3 * idle);
        Wait(5f);
        score = Score;
        Wait(1f);
        Assert.InRange(Score - score, 0.9 * idle, 1.1 * idle);
    }

    [Fact]
    public void WaterBringsTheHeartRateBackTo72()
    {
        Play(() =>
        {
            Money(100);
            PlayerPrefs.SetFloat("beatText", 110f);
        });
        Assert.Equal("110", Label("heartRate"));
        // A rate of 110 keeps the heart animation playing; once water sets the rate to 72, the
        // animation stops within a second.
        Assert.True(Find("heart").GetComponent<Animation>().isPlaying);
        Click("water");
        Assert.Equal("72", Label("heartRate"));
        Assert.Equal("$130", Label("waterPrice"));
        Assert.Equal("0.2 Ltr", Label("waterLabel"));
        Wait(1f);
        Assert.False(Find("heart").GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void LevelBoostCutsTheLevelStepAndSpeedsThePlanet()
    {
        Play(() => Money(1000));
        Click("levelBoost");
        Assert.Equal("$2.50K", Label("levelBoostPrice"));
        Assert.Equal("+2%", Label("levelBoostLabel"));
        // The step of 100 is cut by the 1% that the label showed.
        Assert.Equal(99f, PlayerPrefs.GetFloat("fillValue"));
        Assert.Equal(2.05f, Object.FindObjectOfType<EarthRotation>().earthRotateSpeed, 3);
        Assert.Equal(0.08f, LifeBar.instance.distanceSpeed, 3);
    }

    [Fact]
    public void JumpRateUnlocksOnlyPastItsRequiredLevel()
    {
        Play(() => PlayerPrefs.SetInt("levelNo", 3));
        Click("jumpRate");
        Assert.Equal("10%", Label("jumpRateLabel"));
        // At level 3 the click changes nothing: the rate stays 10% and fillMul keeps its 3.
        Assert.Equal(3f, PlayerPrefs.GetFloat("fillMul"));

        Restart(() => PlayerPrefs.SetInt("levelNo", 4));
        Click("jumpRate");
        // At level 4 the same click buys the upgrade: the rate goes to 15%, fillMul goes to 5, and
        // the price label names level 7 as the next requirement.
        Assert.Equal("15%", Label("jumpRateLabel"));
        Assert.Equal("Required \n   level 7", Label("jumpRatePrice"));
        Assert.Equal(5f, PlayerPrefs.GetFloat("fillMul"));
    }

    [Fact]
    public void ManagementCountsDownOnItsLabelHoldingTheFillNear076()
    {
        Play(() =>
        {
            Money(60000);
            PlayerPrefs.SetFloat("managementText", 60f);
        });
        Click("management");
        // Buying adds a minute to the 15-minute label of a first start, and the price label turns
        // into the time left of the 60 seeded seconds.
        Assert.Equal("16 Min", Label("managementLabel"));
        // Seconds are floored: 59.7 s left shows 00:59, never 00:60.
        Wait(0.3f);
        Assert.Equal("00:59", Label("managementPrice"));
        Wait(40f);
        // Forty seconds into the run, the life fill is held between 0.74 and 0.78.
        Assert.InRange(Fill("life"), 0.74f, 0.78f);
        Wait(20f);
        // Once the 60 s are out, the label shows the next price and isManagementPressed is back at
        // 0.
        Assert.Equal("$210K", Label("managementPrice"));
        Assert.Equal(0, PlayerPrefs.GetInt("isManagementPressed"));
    }

    [Fact]
    public void FatFreeShowsFromLevel11AndLowersTheDrain()
    {
        Play(() => PlayerPrefs.SetInt("levelNo", 10));
        // Level 10 keeps the button hidden; level 11 is the first level that shows it.
        Assert.False(Shown("fatFree"));

        Restart(() =>
        {
            PlayerPrefs.SetInt("levelNo", 11);
            Money(600000);
        });
        Click("fatFree");
        Assert.Equal("$1.00M", Label("fatFreePrice"));
        Assert.Equal("21%", Label("fatFreeLabel"));
        Assert.Equal(0.00004f, PlayerPrefs.GetFloat("fillDecAmount"), 6);
    }

    [Fact]
    public void ElementsShortenTheSpawnsThatRideThePlanetToTheRunner()
    {
        Play(() =>
        {
            // A price that overflows an int when taken 350 times.
            PlayerPrefs.SetInt("elementsPrice", 20102816);
            Money(30000000);
            PlayerPrefs.SetFloat("ElementTimerLimit", 11f);
            PlayerPrefs.SetFloat("beatText", 90f);
            PlayerPrefs.SetFloat("fillValueLife", 0.6f);
        });
        Click("elements");
        // 20102816 × 350 / 100 is 70,359,856, shown to three figures as $70.4M. The middle
        // product, 7,035,985,600, is past the int maximum, so a 32-bit product would wrap to
        // another label.
        Assert.Equal("$70.4M", Label("elementsPrice"));
        Assert.Equal("+2%", Label("elementsLabel"));
        // One purchase cuts the spawn timer limit by one, from 11 to 10.
        Assert.Equal(10f, PlayerPrefs.GetFloat("ElementTimerLimit"));

        // Water or food at random rides the planet to the runner, until both have come. Water brings
        // the heart rate back; food starts a protein run.
        bool[] seen = new bool[2];
        while (!seen[0] || !seen[1])
        {
            // The spawned item is read as the child at index 7 of the planet's element holder, so
            // the wait is for that child to exist.
            WaitUntil(() => Data.earthForElements.childCount > 7, 11f);
            Transform item = Data.earthForElements.GetChild(7);
            bool water = item.CompareTag("Water");
            // A destroyed Unity object compares equal to null, so this waits until the item has
            // reached the runner and been removed.
            WaitUntil(() => item == null, 8f);
            // The heal particles are playing at the moment the item is used up.
            Assert.True(Find("heal").GetComponent<ParticleSystem>().isPlaying);
            float fill = Fill("life");
            Wait(1f);
            if (water) Assert.Equal("72", Label("heartRate"));
            else Assert.True(Fill("life") > fill);
            seen[water ? 0 : 1] = true;
        }
    }

    [Fact]
    public void InvestmentRaisesABuildingAndTheQuotaTimerHoldsTheNext()
    {
        Play(() => Money(5000));
        Assert.False(Shown("bonusButton"));
        Click("investment");
        Assert.Equal("$1.80K", Label("investmentPrice"));
        Assert.Equal("+2%", Label("investmentLabel"));
        // The first purchase shows the first building of the first era, and it shows the bonus
        // button.
        Assert.True(Shown("era1Building1"));
        Assert.True(Shown("bonusButton"));

        Wait(30f);
        // After 30 s the investment fill is empty, and the next click takes nothing, so the price
        // stays $1.80K. After 31 s more, the click goes through and raises the second building.
        Assert.Equal(0f, Fill("investmentFill"));
        Click("investment");
        Assert.Equal("$1.80K", Label("investmentPrice"));
        Wait(31f);
        Click("investment");
        Assert.True(Shown("era1Building2"));
    }
}
