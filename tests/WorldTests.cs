/*
 * Plays the world around the planet. Taps on buildings, the cave and the bird pay with a floating
 * text. Buildings passing the collector fill the bonus meter, whose panel pays its maximum or
 * double. SceneryTests follows the flying coins, the building scale colliders and the scrolling
 * backgrounds. BonusGame seeds three first-era buildings on a fast planet, and Restart takes an
 * optional action that sets PlayerPrefs for the next case.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
    [Fact]
    public void TappingABuildingOrTheCavePaysPerInvestmentWithAFloatingText()
    {
        Play(() =>
        {
            PlayerPrefs.SetInt("investmentCounter", 1);
            PlayerPrefs.SetInt("investmentMul", 3);
        });
        double score = Score;
        Tap("era1Building1");
        TextMeshPro text = Find("floatingText(Clone)").GetComponent<TextMeshPro>();
        // With one investment and a multiplier of 3, each tap pays 90, and the floating text
        // spawned at the building shows it.
        Assert.Equal("+90", text.text);
        Wait(1.1f);
        // The tap's 90 comes on top of about 90 of income.
        Assert.InRange(Score - score, 90 + 60, 90 + 110);
        // The floating text is gone 1.1 s after the tap.
        Assert.False(Shown("floatingText(Clone)"));

        score = Score;
        Tap("cave");
        Assert.Equal("+90", Find("floatingText(Clone)").GetComponent<TextMeshPro>().text);
        Wait(1.1f);
        Assert.InRange(Score - score, 90 + 60, 90 + 110);
    }

    /// <summary>Three buildings of the first era on a fast planet, so they pass the collector often.</summary>
    void BonusGame(int bonusMoney) => Play(() =>
    {
        PlayerPrefs.SetInt("investmentCounter", 3);
        PlayerPrefs.SetInt("investmentMul", 4);
        PlayerPrefs.SetInt("bonusFirstAnim", 1);
        PlayerPrefs.SetInt("bonusMoney", bonusMoney);
        PlayerPrefs.SetFloat("earthSpeed", 20f);
    });

    [Fact]
    public void BuildingsPassingTheCollectorFillTheBonusThatPaysItsMax()
    {
        // The first investment shows the bonus with its meter empty: not ready.
        Play(() => Money(5000));
        Click("investment");
        // Right after the first investment the meter is still empty, so the bonus button refuses
        // the click.
        Assert.Equal("bonus is not interactable", Program.Click("bonus"));

        BonusGame(1380);
        Slider meter = Find("bonusSlider").GetComponent<Slider>();
        Assert.Equal(3000f, meter.maxValue);
        WaitUntil(() => meter.value > 1380, 5f);
        // One building passing the collector raises the meter by exactly 70, from 1380 to 1450.
        // The collect text shows that same +70 while the coins burst.
        Assert.Equal(1450f, meter.value);
        Assert.True(Shown("collectText1"));
        Assert.Equal("+70", Label("collectText1"));
        Assert.True(Shown("coins1"));

        Restart(() => PlayerPrefs.SetInt("bonusMoney", 2990));
        WaitUntil(() => Find("bonus").GetComponent<Button>().interactable, 10f);
        // Starting at 2990 of 3000, the next pass fills the meter, which enables the button and
        // hides its grey cover.
        Assert.InRange(Fill("bonus"), 0.98f, 1f);
        Assert.False(Shown("bonusGrey"));
        double score = Score;
        Click("bonus");
        // The panel offers the meter's full 3000, and the meter drops to 0 as soon as the panel
        // opens.
        Assert.Equal("$ 3000", Label("bonusCash"));
        Assert.Equal(0f, Find("bonusSlider").GetComponent<Slider>().value);
        Click("bonusCollect");
        Assert.False(Shown("bonusPanel"));
        Wait(1.1f);
        // The range allows the 3000 plus up to 300 of income over the 1.1 s wait.
        Assert.InRange(Score - score, 3000, 3000 + 300);

        Restart(() => PlayerPrefs.SetInt("bonusMoney", 3000));
        WaitUntil(() => Find("bonus").GetComponent<Button>().interactable, 10f);
        Click("bonus");
        score = Score;
        Click("bonusX2");
        Wait(1.1f);
        // X2 pays twice the 3000, again with up to 300 of income on top.
        Assert.InRange(Score - score, 6000, 6000 + 300);
    }

    [Fact]
    public void TheBirdPaysItsMoneyWhenTappedAndLeavesWhenItsFlightEnds()
    {
        BonusGame(1500);
        WaitUntil(() => Shown("bird1"), 5f);
        Wait(6.1f);
        // Left untapped, the bird is gone 6.1 s after it appears.
        Assert.False(Shown("bird1"));

        Restart();
        WaitUntil(() => Shown("bird1"), 5f);
        double score = Score;
        Tap("bird1");
        // The bird pays the seeded bonusMoney, 1500.
        Assert.Equal("+1500", Find("floatingText(Clone)").GetComponent<TextMeshPro>().text);
        // A second tap while it shrinks pays nothing more.
        Wait(0.1f);
        Tap("bird1");
        Wait(1.1f);
        Assert.False(Shown("bird1"));
        // The gain stays within 1500 plus income, which shows that the second tap paid nothing.
        Assert.InRange(Score - score, 1500, 1500 + 300);
    }
}

public class SceneryTests : GameTest
{
    [Fact]
    public void CoinsFlyToTheBagPopUpsHideAndTheCollidersScaleTheBuildings()
    {
        // After the first investment the building's parts scale in; it shrinks past the bottom and
        // the scale collider grows it back, until that one switches off; from then on it keeps its size.
        Play(() =>
        {
            Money(5000);
            PlayerPrefs.SetFloat("earthSpeed", 20f);
        });
        Click("investment");
        Transform building = Find("era1Building1").transform;
        WaitUntil(() => building.GetChild(0).localScale.x > 0.99f, 1.1f);
        WaitUntil(() => building.localScale.x < 0.02f, 5f);
        WaitUntil(() => building.localScale.x == 1f, 5f);
        WaitUntil(() => !Shown("scaleCollider"), 10f);
        Wait(5f);
        Assert.Equal(1f, building.localScale.x);

        Restart();
        WaitUntil(() => Shown("coins1"), 5f);
        Assert.True(Shown("collectText1"));
        SpriteRenderer coin = Find("coins1").transform.GetChild(10).GetComponent<SpriteRenderer>();
        WaitUntil(() => !coin.enabled, 3f);
        // By the time the coin at index 10 is disabled, it sits within 0.01 of the bag, and the
        // collect text is already hidden.
        Assert.InRange((coin.transform.position - Find("coinBag").transform.position).magnitude, 0f, 0.01f);
        Assert.False(Shown("collectText1"));
        WaitUntil(() => !Shown("coins1"), 1f);
        Assert.False(Data.coinsParticle.isPlaying);
        // The coin particle isn't playing when the group hides, but it starts within 1.5 s.
        WaitUntil(() => Data.coinsParticle.isPlaying, 1.5f);

        // With three buildings the bursts overlap; each still ends once.
        Restart(() => PlayerPrefs.SetInt("investmentCounter", 3));
        GameObject[] groups = Object.FindObjectOfType<coinCollector>().coinShow;
        int ends = 0, bursts = 0;
        foreach (GameObject group in groups)
            for (int c = 0; c < group.transform.childCount; c++) group.transform.GetChild(c).GetComponent<coinsMove>().end.AddListener(() => ends++);
        // Time advances one Engine.Frame at a time. The first two groups' active states are noted
        // before each frame, so a change from inactive to active counts as one burst.
        for (float t = 0f; t < 10f; t += Time.deltaTime)
        {
            bool[] shown = { groups[0].activeSelf, groups[1].activeSelf };
            Engine.Frame();
            for (int g = 0; g < 2; g++) if (groups[g].activeSelf && !shown[g]) bursts++;
        }
        // The last burst may still be flying when the 10 s loop stops, so ends may trail bursts by
        // one.
        Assert.InRange(ends, bursts - 1, bursts);
    }

    [Fact]
    public void TheLevelUpPanelsCoinsFlyToTheScore()
    {
        Play(() => PlayerPrefs.SetFloat("levelFill", 199f));
        LevelUp();
        Image coin = Find("levelUpCoin11").GetComponent<Image>();
        WaitUntil(() => !coin.enabled, 3f);
        // When the level-up coin is disabled, it sits within 0.01 of the score icon, and the coin
        // particle starts within 1.5 s after.
        Assert.InRange((coin.transform.position - Find("ScoreIcon").transform.position).magnitude, 0f, 0.01f);
        Assert.False(Data.coinsParticle.isPlaying);
        WaitUntil(() => Data.coinsParticle.isPlaying, 1.5f);
    }

    [Fact]
    public void TheBackgroundsScrollAndLoop()
    {
        Play();
        Transform mountains = Find("mountains").transform, cloud = Find("cloud").transform, hills = Find("hills").transform;
        Material river = Find("river").GetComponent<Renderer>().material;
        Wait(10f);
        // After 10 s each layer has moved left at its own pace. The river scrolls by its texture
        // offset instead of its position.
        Assert.InRange(mountains.position.x, -3.5f, -3.3f);
        Assert.InRange(cloud.localPosition.x, -5.1f, -4.9f);
        Assert.InRange(hills.position.x, -9.1f, -8.9f);
        Assert.InRange(river.mainTextureOffset.x, 0.9f, 1.1f);
        Wait(13f);
        Assert.True(mountains.position.x < -12f);
        Wait(20f);
        // The mountains pass x −12 by 23 s, and the cloud passes local x −8 by 43 s.
        Assert.True(cloud.localPosition.x < -8f);
    }
}
