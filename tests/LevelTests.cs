/*
 * Checks what happens as the level slider fills and a level is collected: the level-up button and
 * panel, their payouts and analytics event, the rate-us panel, the era change at levels 6 and 21
 * with its graph and fades, and the move from day to evening to night. OnLevel starts each game
 * with the slider just short of full. LevelUp then waits for it to fill before clicking, so each
 * transition is seen within a few seconds.
 */
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Found by name on each use rather than kept, so it reads whichever levelSlider is active at
    /// that moment.
    /// </summary>
    static Slider LevelSlider => Find("levelSlider").GetComponent<Slider>();

    /// <summary>A game on that level, its slider a metre or two short of full.</summary>
    void OnLevel(int level) => Play(() =>
    {
        PlayerPrefs.SetInt("levelNo", level);
        PlayerPrefs.SetFloat("levelFill", 198f);
    });

    [Fact]
    public void AFullSliderLightsTheButtonThatRaisesTheLevelAndPays()
    {
        OnLevel(3);
        // Before the slider is full, the button is covered by levelUpOff, and Click returns that
        // message instead of null.
        Assert.Equal("levelUp is covered by levelUpOff", Program.Click("levelUp"));
        WaitUntil(() => LevelSlider.value == LevelSlider.maxValue, 5f);
        Wait(1f);
        Assert.True(Find("levelUp").GetComponent<Animation>().isPlaying);
        Click("levelUp");
        Assert.Equal("4", Label("levelNo"));
        // Level 4 needs 300 and starts again from zero.
        Assert.Equal(300f, LevelSlider.maxValue);
        Assert.Equal(0f, LevelSlider.value);
        // The reward for leaving level 3 is shown as 250.
        Assert.Equal("$ 250", Label("levelUpCash"));
        Assert.Equal("Complete: Level Completed 3", GameAnalytics.events.Last());
        Wait(1f);
        // The slider stays at 0 while the level-up panel is open.
        Assert.Equal(0f, LevelSlider.value);

        double score = Score;
        Click("levelUpX2");
        Assert.False(Shown("levelUpPanel"));
        Wait(1.1f);
        // levelUpX2 doubles the 250 to 500. The further 150 allows for income during the 1.1 s.
        Assert.InRange(Score - score, 500, 500 + 150);
        // Level 4 is a fourth level: the rate-us panel opens while "Rate" is 0.
        Assert.True(Shown("rateUs"));
        Click("rateUsClose");
        // Once rateUs is closed, the slider fills again.
        Assert.True(LevelSlider.value > 0f);
    }

    [Fact]
    public void Level6OpensTheGraphAndTapToContinueChangesTheEra()
    {
        OnLevel(5);
        LevelUp();
        double score = Score;
        Click("levelUpCollect");
        Wait(1.1f);
        // Collecting without the ad pays the plain 250.
        Assert.InRange(Score - score, 250, 250 + 150);
        Assert.True(Shown("graph"));
        Assert.False(Shown("tapToContinue"));
        // The graph opens first. tapToContinue appears only later, within about two seconds, by
        // which time graphBar1 is full.
        WaitUntil(() => Shown("tapToContinue"), 2.1f);
        Assert.Equal(1f, Fill("graphBar1"));

        Click("tapToContinue");
        Assert.False(Shown("graph"));
        Assert.False(Shown("age1"));
        Assert.True(Shown("age2"));
        Assert.Equal("char2_1", Data.char1SpritesRend[0].sprite.name);
        Assert.Same(Data.eras[1], Data.earthForElements);
        Wait(1.1f);
        // After the one-second crossfade, the old era is fully transparent and the new one opaque.
        Assert.Equal(0f, Data.eras[0].GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, Data.eras[1].GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(3, PlayerPrefs.GetInt("investmentCounter"));
    }

    [Fact]
    public void TheDayTurnsToEveningAndNightWithTheLevel()
    {
        OnLevel(3);
        Assert.True(Shown("sun"));
        // Level 3 is still day: the plain sun and the noon skybox.
        Assert.Equal("SkyNoon", RenderSettings.skybox.name);
        LevelUp();
        // Level 4: the evening sun comes at once, the sky and grounds when the level is collected.
        Assert.True(Shown("sunEvening"));
        Assert.False(Shown("sun"));
        Click("levelUpCollect");
        Assert.Equal("SkyEvening", RenderSettings.skybox.name);
        // Collecting level 4 also swaps the post-processing profile, starts the rain and hides the
        // clouds.
        Assert.Equal("Evening", Object.FindObjectOfType<PostProcessingBehaviour>().profile.name);
        Assert.True(Find("rain").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(Shown("clouds"));
        Wait(1.1f);
        Assert.Equal(0f, Data.grounds[0].color.a);
        Assert.Equal(1f, Data.grounds[1].color.a);
        Assert.Equal(1f, Find("skyBox1Layer2").GetComponent<SpriteRenderer>().color.a);

        // A start on an evening or night level shows its sun, sky layers and grounds.
        PlayerPrefs.SetFloat("levelFill", 298f);
        // A levelFill of 298 against level 4's maximum of 300 restarts the game just short of
        // level 5.
        Restart();
        Assert.True(Shown("sunEvening"));
        Assert.Equal(1f, Find("skyBox1Layer2").GetComponent<SpriteRenderer>().color.a, 3);
        LevelUp();
        Click("levelUpCollect");
        Wait(1.1f);
        // Level 5 is night: the moon, the night skybox and profile, and snow.
        Assert.True(Shown("moon"));
        Assert.False(Shown("sunEvening"));
        Assert.Equal("SkyNight", RenderSettings.skybox.name);
        Assert.Equal("Night", Object.FindObjectOfType<PostProcessingBehaviour>().profile.name);
        Assert.True(Find("snow").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(1f, Data.grounds[2].color.a);
        Restart();
        Wait(1f);
        Assert.Equal(1f, Find("skyBox1Layer3").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, Data.grounds[2].color.a);
    }

    [Fact]
    public void Level21CrossesFromTheFourthEraBackToTheFirst()
    {
        // From level 20 the next level is 21, where the era index goes from the last of the four
        // back to the first.
        OnLevel(20);
        LevelUp();
        Click("levelUpCollect");
        // This change gets 3.2 s to offer tapToContinue, against 2.1 s at level 6.
        WaitUntil(() => Shown("tapToContinue"), 3.2f);
        Click("tapToContinue");
        Assert.True(Shown("age1"));
        Wait(0.5f);
        // The old era's scenery fades out over the second while the new one fades in.
        Assert.InRange(Data.eras[3].GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().color.a, 0.2f, 0.8f);
        Assert.InRange(Data.eras[0].GetChild(3).GetChild(0).GetComponent<SpriteRenderer>().color.a, 0.2f, 0.8f);
    }
}
