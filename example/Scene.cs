// The game's scene, laid out as the editor would: one live instance of each script with its fields set,
// the children in the order that the scripts look them up, and each button wired to its handler.
// The art is blank: sprites and materials are named placeholders.
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene under one root and hands its pieces to the scripts' fields. The helpers
/// below keep one layout rule: each helper adds its children in a fixed order, because scripts
/// reach them by child index.
/// </summary>
public static class Scene
{
    /// <summary>The panels and tutorial hints that show tells as open.</summary>
    public static readonly List<GameObject> panels = new List<GameObject>();

    /// <summary>
    /// The planet's centre is placed this far below World's origin, so its top rim meets the origin
    /// where the runner stands. OnRim and AroundPlanet both use this value.
    /// </summary>
    const float PlanetRadius = 6f;

    public static void Build()
    {
        Engine.Reset();
        // Panel appends to this shared list, so clearing it keeps a second Build from listing an
        // earlier scene's panels again.
        panels.Clear();
        GameObject root = new GameObject("Scene");
        // Built switched off, so that Awake and OnEnable run once every field is set.
        root.SetActive(false);

        PostProcessingBehaviour camera = Make("Camera", root.transform).AddComponent<PostProcessingBehaviour>();
        // Made with a RectTransform, so that Make gives every UI element under it a RectTransform
        // too.
        Transform canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
        canvas.SetParent(root.transform, false);
        GameObject manager = Make("GameManager", root.transform);
        GameObject ads = Make("Ads", root.transform);
        weatherSystem weather = Make("Weather", root.transform).AddComponent<weatherSystem>();
        Transform world = Make("World", root.transform).transform;
        Transform prefabs = Make("Prefabs", root.transform).transform;
        // Children of Prefabs stay inactive in the hierarchy even after the root is switched on at
        // the end.
        prefabs.gameObject.SetActive(false);

        // The managers. LifeBar's object comes first in the hierarchy: dataAssigner's Awake needs LifeBar.instance.
        Image scoreIcon = Make("ScoreIcon", canvas, -300f, 600f).AddComponent<Image>();
        Text scoreText = Label("score", canvas, "", -200f, 600f);
        scoreText.gameObject.AddComponent<Animation>().clip = new AnimationClip { name = "ScoreWarning", length = 1f };
        // Filled gives this object a Filled image at fill 0, so show lists the life fill next to
        // the texts.
        LifeBar life = Filled("life", canvas, 0f, 500f).gameObject.AddComponent<LifeBar>();
        dataAssigner data = manager.AddComponent<dataAssigner>();
        MyGameAnalytis analytics = manager.AddComponent<MyGameAnalytis>();
        manager.AddComponent<constant>();
        AudioSource coinSound = manager.AddComponent<AudioSource>();
        adsHandler adsHandler = ads.AddComponent<adsHandler>();
        OfflineTimeManager offline = ads.AddComponent<OfflineTimeManager>();
        levelBar level = Make("level", canvas, 0f, 650f).AddComponent<levelBar>();

        life.scoreText = scoreText;
        life.distanceText = Label("distance", canvas, "", 200f, 600f);
        life.scoreAddText = Label("scoreAdd", canvas, "", -200f, 550f).gameObject;
        // The offItems and popUpGreen components are added before the object is switched off, so
        // they are in place when it is shown again.
        life.scoreAddText.AddComponent<offItems>().timeToOff = 1f;
        life.scoreAddText.AddComponent<popUpGreen>();
        life.scoreAddText.SetActive(false);
        life.weather = weather;
        life.lvlBar = level;
        life.pointingArrow = Make("arrow", canvas, 0f, 80f);
        life.pointingArrow.AddComponent<Image>();
        data.analytics = analytics;
        data.earningRedColor = Label("earningRed", canvas);
        data.earningRedColor.color = Color.red;
        data.beatHeart = Make("heart", canvas, 300f, 500f);
        data.beatHeart.AddComponent<Animation>();
        // Child of the heart, so it moves and shows with it.
        Label("heartRate", data.beatHeart.transform, "72");

        // The level bar, its button and the sky it drives.
        level.lvlSlider = Make("levelSlider", level.transform).AddComponent<Slider>();
        level.levelText = Label("levelNo", level.transform, "1");
        data.lvlUpBtn = Make("levelUp", canvas, 300f, 650f).AddComponent<Button>();
        data.lvlUpBtn.gameObject.AddComponent<Image>();
        data.lvlUpBtn.gameObject.AddComponent<Animation>();
        // levelBar.levelUpBtn is passed as a method group and becomes the button's UnityAction.
        data.lvlUpBtn.onClick.AddListener(level.levelUpBtn);
        // The grey button drawn over the level-up button, so that it takes the clicks until the level is full.
        data.lvlUpOffBtn = Make("levelUpOff", data.lvlUpBtn.transform);
        data.lvlUpOffBtn.AddComponent<Image>();
        data.lvlUpOffBtn.AddComponent<Button>();
        // PPB is a private field; Set writes it by reflection and throws if the name does not
        // match.
        Set(level, "PPB", camera);
        // The order is Noon, Evening, Night, the index that Change_Background_Effect picks. Level
        // 9 gives 9 % 5 = 4, so Evening; level 10 gives 0, so Night; level 7 gives Noon.
        level.Level_background_effects = new[] { Art<PostProcessingProfile>("Noon"), Art<PostProcessingProfile>("Evening"), Art<PostProcessingProfile>("Night") };
        level.skyBoxes = new[] { Art<Material>("SkyNoon"), Art<Material>("SkyEvening"), Art<Material>("SkyNight") };
        Transform sky = Make("Sky", world).transform;
        // Each sky box brings three layers at alpha 0, so only the base layer shows at first.
        weather.skyBox1 = SkyBox("skyBox1", sky);
        weather.skyBox2 = SkyBox("skyBox2", sky);
        // The sun starts on startPos (-5, 2), the evening sun on endPos (5, 2), and the moon on
        // startPos. The three positions form an arc that peaks at midPos (0, 4).
        level.sun = SpriteAt("sun", sky, -5f, 2f).transform;
        level.sunEvening = SpriteAt("sunEvening", sky, 5f, 2f).transform;
        level.sunEvening.gameObject.SetActive(false);
        level.moon = SpriteAt("moon", sky, -5f, 2f).transform;
        level.moon.gameObject.SetActive(false);
        level.startPos = Make("startPos", sky, -5f, 2f).transform;
        level.MidPos = Make("midPos", sky, 0f, 4f).transform;
        level.endPos = Make("endPos", sky, 5f, 2f).transform;
        level.cloudsObj = Make("clouds", sky);
        // The cloud starts at x -10, the same as its initialDestination, with finalDestination 10
        // on the other side of the sky.
        ObjectMovment cloud = SpriteAt("cloud", level.cloudsObj.transform, -10f, 3f).gameObject.AddComponent<ObjectMovment>();
        cloud.moveDirection = new Vector2(1f, 0f);
        cloud.speed = 0.5f;
        cloud.finalDestination = 10f;
        cloud.initialDestination = -10f;
        // Rain is index 0 and snow index 1.
        level.weatherParticles = new[] { Make("rain", sky).AddComponent<ParticleSystem>(), Make("snow", sky).AddComponent<ParticleSystem>() };

        // The backgrounds that scroll and the grounds that cross-fade by the time of day.
        SpriteAt("mountains", world, -13.5f, 1.724201f).gameObject.AddComponent<scrolBG>().speed = 1f;
        // Its scroll speed is a tenth of the mountains'.
        GameObject hills = SpriteAt("hills", world, -10f, 1f).gameObject;
        hills.AddComponent<Rigidbody2D>();
        hills.AddComponent<scrolBgRbody>().speed = 0.1f;
        GameObject river = Make("river", world, 0f, -3f);
        river.AddComponent<Renderer>().material = Art<Material>("RiverWater");
        river.AddComponent<WaterFlow>();
        // All three grounds sit at (0, -1). Only ground1 starts opaque; ground2 and ground3 start
        // at alpha 0.
        data.grounds = new[] { SpriteAt("ground1", world, 0f, -1f), SpriteAt("ground2", world, 0f, -1f, 0f), SpriteAt("ground3", world, 0f, -1f, 0f) };

        // The planet turns with the four eras on it; each era holds its three investment buildings and four sprite groups.
        EarthRotation earth = Make("Planet", world, 0f, -PlanetRadius).AddComponent<EarthRotation>();
        // lifeBar is a private field on EarthRotation, filled by reflection.
        Set(earth, "lifeBar", life);
        data.eras = new Transform[4];
        for (int era = 0; era < 4; era++)
        {
            SpriteRenderer eraSprite = SpriteAt("era" + (era + 1), earth.transform, 0f, 0f);
            // Ids run from 1 to 4.
            eraSprite.gameObject.AddComponent<spriteFadeEraStart>().Id = era + 1;
            data.eras[era] = eraSprite.transform;
            for (int b = 0; b < 3; b++)
            {
                // Buildings sit at 20°, 140° and 260° clockwise from the top. OnRim(20) is (6 sin
                // 20°, 6 cos 20°), about (2.05, 5.64), in the planet's frame, because each era
                // sprite sits at the planet's centre.
                SpriteRenderer building = SpriteAt("era" + (era + 1) + "Building" + (b + 1), eraSprite.transform, OnRim(20f + 120f * b));
                // Each building is tagged "Upgrade" and gets a 0.3-radius collider, so Tap accepts
                // it once it is active.
                building.gameObject.tag = "Upgrade";
                building.gameObject.AddComponent<Collider2D>().radius = 0.3f;
                spriteFade fade = building.gameObject.AddComponent<spriteFade>();
                fade.eraNum = era + 1;
                // Lvlid numbers the building within its era, from 1 to 3.
                fade.Lvlid = b + 1;
                building.gameObject.AddComponent<tapBuilding>();
                // Its parts are scaled out until it is bought.
                SpriteAt("roof", building.transform, 0f, 0.5f).transform.localScale = Vector3.one * 0.01f;
                SpriteAt("walls", building.transform, 0f, 0f).transform.localScale = Vector3.one * 0.01f;
                // Buildings start inactive, so show does not list them and Tap finds nothing under
                // their names.
                building.gameObject.SetActive(false);
            }
            for (int g = 0; g < 4; g++)
            {
                // Group g holds a tree at 80 + 90g degrees and a rock 20° further on. For g = 3
                // that is a tree at 350° and a rock at 370°, which is the same point as 10°.
                Transform group = Make("era" + (era + 1) + "Sprites" + (g + 1), eraSprite.transform).transform;
                SpriteAt("tree", group, OnRim(80f + 90f * g));
                SpriteAt("rock", group, OnRim(100f + 90f * g));
            }
        }
        // The cave sits at 200° on the planet itself, outside any era, so it is not hidden with an
        // era. It scales between 0.9 and 1.
        cavesTap cave = SpriteAt("cave", earth.transform, OnRim(200f)).gameObject.AddComponent<cavesTap>();
        cave.gameObject.AddComponent<Collider2D>();
        cave.scaleInVal = 0.9f;
        cave.scaleOutVal = 1f;

        // The runner, with its run particles first, then its twelve body parts; it picks up the water and food that ride the planet.
        GameObject runner = Make("runner", world);
        runner.AddComponent<Animator>();
        Collider2D runnerCollider = runner.AddComponent<Collider2D>();
        // The runner's collider is a trigger, so it passes through the water and food it collects.
        runnerCollider.isTrigger = true;
        life.char1 = runner;
        Make("runParticles", runner.transform).AddComponent<ParticleSystem>();
        elementsCollect collect = runner.AddComponent<elementsCollect>();
        collect.healParticle = Make("heal", runner.transform).AddComponent<ParticleSystem>();
        // AroundPlanet(-40) is OnRim(-40) = (-3.86, 4.60) moved down by 6, giving about (-3.86,
        // -1.40). Only this spawn point gets elementsRotation.
        collect.insPoint1 = Make("spawn1", world, AroundPlanet(-40f)).transform;
        collect.insPoint1.gameObject.AddComponent<elementsRotation>();
        // AroundPlanet(-60) comes out at about (-5.20, -3.00).
        collect.insPoint2 = Make("spawn2", world, AroundPlanet(-60f)).transform;
        // Water and food are tagged "Water" and "Food" and live under the inactive Prefabs object.
        collect.elements = new[] { Item("water", "Water", prefabs), Item("food", "Food", prefabs) };
        // Arts names the sprites from 1, so these are char1_1 to char1_12.
        data.char1Sprites = Arts("char1_", 12);
        data.char2Sprites = Arts("char2_", 12);
        data.char3Sprites = Arts("char3_", 12);
        data.char4Sprites = Arts("char4_", 12);
        data.charSlowSprites = Arts("slow", 4);
        data.char1SpritesRend = new SpriteRenderer[12];
        for (int i = 0; i < 12; i++)
        {
            data.char1SpritesRend[i] = SpriteAt("bodyPart" + (i + 1), runner.transform, 0f, 0f);
            // The body parts start with the first character's sprites, one per part in the same
            // order.
            data.char1SpritesRend[i].sprite = data.char1Sprites[i];
        }

        // The triggers that the buildings pass as the planet turns: the bonus collector, the one that
        // grows them back after an investment and, on only while that one is, the one that shrinks
        // them out of sight, at its own place on the rim.
        coinCollector collector = Make("collector", world, AroundPlanet(30f)).AddComponent<coinCollector>();
        Trigger(collector.gameObject);
        // AroundPlanet(270) is (-6, 0) moved down by 6, giving (-6, -6), level with the planet's
        // centre on its left.
        data.scaleCollider = Make("scaleCollider", world, AroundPlanet(270f));
        Trigger(data.scaleCollider);
        data.scaleCollider.AddComponent<dwonCollider>();
        // This local offset is (0, -6) minus (-6, 0) = (6, -6). Added to its parent at (-6, -6),
        // it gives (0, -12), which is AroundPlanet(180), the bottom of the planet. As a child, it
        // is off whenever scaleCollider is.
        GameObject shrink = Make("shrinkCollider", data.scaleCollider.transform, OnRim(180f) - OnRim(270f));
        Trigger(shrink);
        shrink.AddComponent<spriteMove>();
        // Switched off here, which also turns off the shrink trigger beneath it.
        data.scaleCollider.SetActive(false);
        adsHandler.bonusReward = collector;

        // The coins that fly from the collector to the coin bag when a building pays into the bonus.
        SpriteRenderer coinBag = SpriteAt("coinBag", world, 5f, 3f);
        data.coinsParticle = Make("coinsParticle", world, 5f, 3f).AddComponent<ParticleSystem>();
        collector.coinShow = new GameObject[2];
        collector.investmntTxtShow = new GameObject[2];
        // There are two coin groups of 11 coins each.
        for (int g = 0; g < 2; g++)
        {
            GameObject coins = Make("coins" + (g + 1), world);
            for (int c = 0; c < 11; c++)
            {
                // The coins group sits at World's origin and the root is at the scene origin, so
                // taking the collector's world position as a local position puts every coin on the
                // collector.
                coinsMove coin = SpriteAt("coin", coins.transform, collector.transform.position).gameObject.AddComponent<coinsMove>();
                coin.destination = coinBag.gameObject;
                coin.coindestination = coinBag;
                coin.CoinSound = coinSound;
                coin.position = collector.transform;
                coin.parent = coins;
                // Only the 11th coin, c = 10, is marked as the last.
                coin.isLastCoin = c == 10;
                // Each coin gets its own UnityEvent, which calls playCoinParticles.
                coin.end = new UnityEvent();
                coin.end.AddListener(data.playCoinParticles);
            }
            coins.SetActive(false);
            collector.coinShow[g] = coins;
            // The two collect texts sit at y 300 and y 340.
            collector.investmntTxtShow[g] = Label("collectText" + (g + 1), canvas, "", 250f, 300f + 40f * g).gameObject;
            collector.investmntTxtShow[g].AddComponent<offItems>().timeToOff = 1f;
            collector.investmntTxtShow[g].SetActive(false);
        }

        // The birds released at half bonus, and the floating text of the taps.
        data.birdInsPrefab = Bird("bird1", world, -2f);
        data.birdInsPrefab1 = Bird("bird2", world, 2f);
        GameObject textMesh = Make("textMesh", world);
        textMesh.tag = "TextMesh";
        textMesh.AddComponent<animateTxt>();
        Make("text", textMesh.transform).AddComponent<TextMeshPro>();
        data.txtMeshPrefab = Make("floatingText", prefabs);
        data.txtMeshPrefab.AddComponent<TextMeshPro>();

        // The era labels and the boost badges.
        data.writenAges = new GameObject[4];
        // All four labels, "Age 1" to "Age 4", share (0, 700) and all start active.
        for (int i = 0; i < 4; i++) data.writenAges[i] = Label("age" + (i + 1), canvas, "Age " + (i + 1), 0f, 700f).gameObject;
        data.x2Img = Make("x2Active", canvas, -100f, 450f);
        // FillImage alone, unlike Filled, adds no Animation. The fill starts at 0 before its badge
        // is hidden.
        data.boosterX2FillImg = FillImage(data.x2Img);
        data.x2Img.SetActive(false);
        data.x3Img = Make("x3Active", canvas, 100f, 450f);
        data.boosterX3FillImg = FillImage(data.x3Img);
        data.x3Img.SetActive(false);

        // The bonus button: grey cover, meter, particles, then the fill that is the button.
        data.bonusBtn = Make("bonusButton", canvas, -300f, 300f);
        Make("bonusGrey", data.bonusBtn.transform).AddComponent<Image>();
        Make("bonusSlider", data.bonusBtn.transform).AddComponent<Slider>();
        Make("bonusParticles", data.bonusBtn.transform).AddComponent<ParticleSystem>();
        Image bonusFill = Filled("bonus", data.bonusBtn.transform);
        Button bonus = bonusFill.gameObject.AddComponent<Button>();
        // Not ready until the meter is near full.
        bonus.interactable = false;
        bonus.onClick.AddListener(collector.BonusPressed);

        // The upgrade panel: the two tabs first, then the scrollbar, the boosters and the nine upgrades.
        scrolBarControl panel = Make("upgradePanel", canvas, 0f, -400f).AddComponent<scrolBarControl>();
        Button boosterTab = Btn("boosterTab", panel.transform, () => panel.boosterScrol(0f));
        Button upgradeTab = Btn("upgradeTab", panel.transform, () => panel.upgradesScrol(1f));
        panel.pressedSprites = new[] { Art<Sprite>("boosterTabPressed"), Art<Sprite>("upgradeTabPressed") };
        panel.unPressedSprites = new[] { Art<Sprite>("boosterTabUnpressed"), Art<Sprite>("upgradeTabUnpressed") };
        // The booster tab starts with its pressed sprite, and the upgrade tab with its unpressed
        // one.
        boosterTab.GetComponent<Image>().sprite = panel.pressedSprites[0];
        upgradeTab.GetComponent<Image>().sprite = panel.unPressedSprites[1];
        panel.scrolBar = Make("scrollbar", panel.transform).AddComponent<Scrollbar>();
        data.boosterX2 = Booster("x2Boost", panel.transform, "X2", "30Sec", life.isX2VidPressed);
        data.boosterX3 = Booster("x3Boost", panel.transform, "X3", "1Min", life.isX3VidPressed);
        data.Protien = Upgrade("protein", panel.transform, life.ProtienPressed);
        data.Energy = Upgrade("energy", panel.transform, life.EnergyPressed);
        data.water = Upgrade("water", panel.transform, life.waterPressed);
        data.investment = Upgrade("investment", panel.transform, life.investmentPressed);
        data.lvlBoost = Upgrade("levelBoost", panel.transform, life.lvlBoostPressed);
        data.jumpRate = Upgrade("jumpRate", panel.transform, life.jumpRatePressed);
        data.elements = Upgrade("elements", panel.transform, life.elementsPressed);
        data.management = Upgrade("management", panel.transform, life.managementPressed);
        data.fatFree = Upgrade("fatFree", panel.transform, life.fatPressed);
        // Fat-free starts hidden, so it does not take clicks.
        data.fatFree.gameObject.SetActive(false);
        // The order here is protein, energy, investment, water, bonus, level-up. That differs from
        // the creation order, where water comes before investment. The six entries match the six
        // hints and fingers made below.
        panel.tutBtns = new[]
        {
            data.Protien.GetComponent<Button>(), data.Energy.GetComponent<Button>(), data.investment.GetComponent<Button>(),
            data.water.GetComponent<Button>(), bonus, data.lvlUpBtn
        };

        // The panels, each with its text at child 1 and its animated collect button at child 2.
        data.welcmeScreen = Panel("welcome", canvas);
        Btn("welcomeClose", data.welcmeScreen.transform, data.closeWelcomePanel);
        data.lvlUpPanel = RewardPanel("levelUp", canvas, life.levelUpCollectBtn, adsHandler.isLevelUpX2VidPressed);
        // Child 1 of a reward panel is its amount label, here "levelUpCash".
        data.lvlUpCollectScoreText = data.lvlUpPanel.transform.GetChild(1).GetComponent<Text>();
        for (int c = 0; c < 11; c++)
        {
            // The 11 coins follow the reward panel's four children and span x from -250 to 250 in
            // steps of 50.
            CoinsAnimation coin = Make("levelUpCoin" + (c + 1), data.lvlUpPanel.transform, -250f + 50f * c, 0f).AddComponent<CoinsAnimation>();
            coin.gameObject.AddComponent<Image>();
            coin.destination = scoreIcon.gameObject;
            coin.coindestination = scoreIcon;
            // The cast holds because scoreIcon was made under the Canvas, where Make gives it a
            // RectTransform.
            coin.position = (RectTransform)scoreIcon.transform;
            coin.CoinSound = coinSound;
            coin.end = new UnityEvent();
            coin.end.AddListener(data.playCoinParticles);
        }
        data.bonusPanel = RewardPanel("bonus", canvas, collector.BonusCollectPressed, adsHandler.isBonusX2VidPressed);
        data.offlineBonusPanel = RewardPanel("offline", canvas, offline.collectEarningPressed, adsHandler.isOfflineX2VidPressed);
        data.lvlProgGraph = Panel("graph", canvas);
        data.lvlProgGraph.AddComponent<Image>();
        data.lvlProgGraph.AddComponent<progressionGraph>();
        // Three bars, each at fill 0 with its own Animation.
        for (int i = 0; i < 3; i++) Filled("graphBar" + (i + 1), data.lvlProgGraph.transform);
        GameObject tapToContinue = Btn("tapToContinue", data.lvlProgGraph.transform, level.closeGraph).gameObject;
        // Its Animation starts disabled, and the button stays hidden until something shows it.
        tapToContinue.AddComponent<Animation>().enabled = false;
        tapToContinue.SetActive(false);
        data.rateUsPanel = Panel("rateUs", canvas);
        Btn("rateUsClose", data.rateUsPanel.transform, () => data.rateUsPanel.SetActive(false));

        // The tutorial's covers, hints and fingers, all hidden until a step shows.
        GameObject tutorial = Make("tutorial", canvas);
        tutorial.AddComponent<tutrialScript>();
        panel.screenCoverImgs = new GameObject[4];
        // The covers are hidden but not added to panels, so show never lists them.
        for (int i = 0; i < 4; i++) panel.screenCoverImgs[i] = Hidden(Make("tutCover" + i, tutorial.transform).AddComponent<Image>());
        panel.tutExplanationImgs = new GameObject[6];
        panel.FingerImg = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            panel.tutExplanationImgs[i] = Hidden(Make("tutHint" + i, tutorial.transform).AddComponent<Image>());
            // Unlike the covers, the hints go into panels, so show lists each one while it is
            // active.
            panels.Add(panel.tutExplanationImgs[i]);
            GameObject finger = Make("tutFinger" + i, tutorial.transform);
            finger.AddComponent<Image>();
            // Hidden switches off the finger's object and returns it, so the array holds
            // GameObjects.
            panel.FingerImg[i] = Hidden(finger.AddComponent<tutFinger>());
        }

        // Switched on last, so the scripts wake up with every reference and child already in
        // place.
        root.SetActive(true);
    }

    static GameObject Make(string name, Transform parent, float x = 0f, float y = 0f) => Make(name, parent, new Vector3(x, y));

    static GameObject Make(string name, Transform parent, Vector3 localPosition)
    {
        // A child of a RectTransform gets a RectTransform itself, so the whole UI tree under the
        // Canvas has them.
        GameObject go = parent is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // With false the local values are kept as given, so the local position set next is exactly
        // the one asked for.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = localPosition;
        return go;
    }

    /// <summary>A point on the planet's rim, the angle taken clockwise from the top.</summary>
    static Vector3 OnRim(float degrees) => Quaternion.Euler(0f, 0f, -degrees) * new Vector3(0f, PlanetRadius);

    /// <summary>The same point in the world, beside the planet rather than on it.</summary>
    static Vector3 AroundPlanet(float degrees) => OnRim(degrees) + new Vector3(0f, -PlanetRadius);

    /// <summary>
    /// Makes a new asset of type T that carries only its name.
    /// </summary>
    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    static Sprite[] Arts(string prefix, int count)
    {
        Sprite[] sprites = new Sprite[count];
        // Numbered from 1, so prefix "slow" with count 4 gives slow1 to slow4.
        for (int i = 0; i < count; i++) sprites[i] = Art<Sprite>(prefix + (i + 1));
        return sprites;
    }

    /// <summary>Sets a private [SerializeField] field, as Unity's serializer does.</summary>
    static void Set(object target, string field, object value)
    {
        // Only private and other non-public instance fields are found. A misspelt or public field
        // makes GetField return null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Hidden(Component c)
    {
        // The object is switched off through one of its components so that it can be stored as a
        // GameObject.
        c.gameObject.SetActive(false);
        return c.gameObject;
    }

    static Text Label(string name, Transform parent, string text = "", float x = 0f, float y = 0f)
    {
        Text label = Make(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image FillImage(GameObject go)
    {
        Image image = go.AddComponent<Image>();
        image.type = Image.Type.Filled;
        // Image starts at fill 1, so a filled image here is set to 0 to start empty.
        image.fillAmount = 0f;
        return image;
    }

    /// <summary>A filled image with the animation that it plays when full.</summary>
    static Image Filled(string name, Transform parent, float x = 0f, float y = 0f)
    {
        GameObject go = Make(name, parent, x, y);
        // The Animation is added before the image, in the same order on every filled element.
        go.AddComponent<Animation>();
        return FillImage(go);
    }

    static Button Btn(string name, Transform parent, UnityAction onClick)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        // The Image comes before the Button, so Click finds the Button on the same object.
        Button button = go.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>An upgrade: 0 its fill image, 1 its price, 2 its label.</summary>
    static Transform Upgrade(string name, Transform parent, UnityAction onClick)
    {
        // The upgrade's own object takes the clicks; the children below give 0 the fill, 1 the
        // price and 2 the label.
        Transform upgrade = Btn(name, parent, onClick).transform;
        Filled(name + "Fill", upgrade);
        Label(name + "Price", upgrade);
        Label(name + "Label", upgrade);
        return upgrade;
    }

    /// <summary>A booster: 0 its fill image, 1 its name, 2 its timer.</summary>
    static Transform Booster(string name, Transform parent, string title, string timer, UnityAction onClick)
    {
        // Built like Upgrade, but child 1 gets the title and child 2 the timer text.
        Transform booster = Btn(name, parent, onClick).transform;
        Filled(name + "Fill", booster);
        Label(name + "Name", booster, title);
        Label(name + "Timer", booster, timer);
        return booster;
    }

    static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = Make(name, parent);
        // Panels start hidden and are recorded in panels, so show lists them once opened.
        panel.SetActive(false);
        panels.Add(panel);
        return panel;
    }

    /// <summary>A reward panel: 0 its title, 1 the amount, 2 the animated collect button, 3 the x2 button.</summary>
    static GameObject RewardPanel(string name, Transform parent, UnityAction collect, UnityAction x2)
    {
        // The object's name gets "Panel" added, for example "levelUpPanel".
        GameObject panel = Panel(name + "Panel", parent);
        Label(name + "Title", panel.transform, name);
        Label(name + "Cash", panel.transform);
        // Only the collect button gets an Animation; the x2 button does not.
        Btn(name + "Collect", panel.transform, collect).gameObject.AddComponent<Animation>();
        Btn(name + "X2", panel.transform, x2);
        return panel;
    }

    static SpriteRenderer SpriteAt(string name, Transform parent, float x, float y, float alpha = 1f) => SpriteAt(name, parent, new Vector3(x, y), alpha);

    static SpriteRenderer SpriteAt(string name, Transform parent, Vector3 localPosition, float alpha = 1f)
    {
        SpriteRenderer renderer = Make(name, parent, localPosition).AddComponent<SpriteRenderer>();
        // Each sprite carries the name of its object.
        renderer.sprite = Art<Sprite>(name);
        // Alpha 0 makes a sprite start invisible; white keeps the sprite's own colours.
        renderer.color = new Color(1f, 1f, 1f, alpha);
        return renderer;
    }

    /// <summary>A sky layer with the three that follow it in the day, faded out.</summary>
    static SpriteRenderer SkyBox(string name, Transform parent)
    {
        SpriteRenderer sky = SpriteAt(name, parent, 0f, 3f);
        // The three layers sit on the sky's origin at alpha 0.
        for (int i = 0; i < 3; i++) SpriteAt(name + "Layer" + (i + 1), sky.transform, 0f, 0f, 0f);
        return sky;
    }

    static void Trigger(GameObject go)
    {
        Collider2D trigger = go.AddComponent<Collider2D>();
        // A trigger reports overlaps without pushing objects apart.
        trigger.isTrigger = true;
    }

    static Transform Item(string name, string tag, Transform prefabs)
    {
        GameObject item = SpriteAt(name, prefabs, 0f, 0f).gameObject;
        // The tag is how a collector tells water from food.
        item.tag = tag;
        item.AddComponent<Collider2D>().radius = 0.3f;
        return item.transform;
    }

    /// <summary>A bird with its flight clip; it stays hidden until the bonus releases it.</summary>
    static GameObject Bird(string name, Transform parent, float x)
    {
        GameObject bird = SpriteAt(name, parent, x, 3f).gameObject;
        bird.tag = "Bird";
        // Birds use a 3D Collider, not Collider2D; Tap accepts either kind.
        bird.AddComponent<Collider>().isTrigger = true;
        // The flight clip lasts 6 seconds.
        bird.AddComponent<Animation>().clip = new AnimationClip { name = "Flight", length = 6f };
        bird.AddComponent<tapBird>();
        bird.AddComponent<birdAnim>();
        // Hidden at start, so Tap answers "nothing to tap" only if Find cannot locate an inactive
        // bird.
        bird.SetActive(false);
        return bird;
    }
}
