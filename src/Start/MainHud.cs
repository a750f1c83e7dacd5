/*
 * Builds the main HUD canvas and the overlay canvases, and fills the shared statics that other
 * MainScene builders read. BuildHud makes "MainUICanvas" with its Animator and
 * MainUIControlScript, the counters, the fight HUD through BuildFightHud, the biome preview and
 * the control's windows. BuildOverlays then wires the settings, tutorial, camera-view and fade
 * canvases to objects made elsewhere: heroCanvas, inventoryCanvas and their buttons, skillPanel,
 * damageTextPos, cameras, managers and fade. It therefore has to run after BuildHud,
 * BuildHeroPanel, BuildInventory and the code that assigns fade, or those references are still
 * null.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main scene's HUD ("MainUICanvas") and the overlay canvases: settings, tutorial, camera
/// view and the biome fade. A disabled canvas stands for a panel that is off screen.
/// </summary>
public static partial class MainScene
{
    /// <summary>
    /// Set by BuildHud. The hero and inventory buttons, the camera view and the 3D views all read
    /// it, so BuildHud must run before them.
    /// </summary>
    static Canvas mainUI;
    /// <summary>
    /// Set by BuildFightHud and handed to ChangeCameraView in BuildOverlays.
    /// </summary>
    static Transform damageTextPos;
    /// <summary>
    /// Set by BuildFightHud. The tutorial gets it, and BuildHeroSkills puts the skill bar's
    /// Animator on it.
    /// </summary>
    static GameObject skillPanel;
    /// <summary>
    /// Not created in this file. BuildOverlays writes into its fields, so it must already hold the
    /// SceneFadeInOut before BuildOverlays runs.
    /// </summary>
    static SceneFadeInOut fade;

    static void BuildHud()
    {
        mainUI = Ui.Canvas("MainUICanvas");
        // The Animator sits beside the control script, and other builders fetch it later with
        // GetComponent on mainUI.
        mainUI.gameObject.AddComponent<Animator>();
        MainUIControlScript control = mainUI.gameObject.AddComponent<MainUIControlScript>();
        Transform hud = mainUI.transform;

        Ui.Counter(hud, "Level", GUITextType.LEVEL);
        GameObject wave = Ui.Counter(hud, "Wave", GUITextType.MONSTERCOUNT).gameObject;
        // The wave counter doubles as a button. A click calls RematchBoss on the BossFightScript
        // that is added to the same object.
        wave.AddComponent<Button>().onClick.AddListener(wave.AddComponent<BossFightScript>().RematchBoss);
        Ui.Counter(hud, "Gold", GUITextType.GOLDCOUNT);
        Ui.Counter(hud, "BossCoins", GUITextType.BOSSCOINCOUNT);
        Ui.Counter(hud, "Gems", GUITextType.GEMCOUNT);

        // The monster's name and health bar stand above the monster.
        BuildFightHud(hud, out _).gameObject.AddComponent<AdjustPosToMonster>();

        BiomePreview preview = Ui.Add<BiomePreview>("BiomePreview", hud);
        preview.PreviewObject = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            preview.PreviewObject[i] = Ui.Image(preview.transform, "Preview" + i).gameObject;
        }
        // These four fields share one one-element array, so a sprite set through GrassLand also
        // shows through Dessert, Lake and Ruin. The next line does the same for the other three
        // fields.
        preview.GrassLand = preview.Dessert = preview.Lake = preview.Ruin = new Sprite[1];
        preview.Volcano = preview.Snowland = preview.UnderWorld = new Sprite[1];

        // Starts hidden, like the other pieces given false.
        control.AdsWindow = Ui.Go("AdsWindow", hud, false);
        control.UnlockAnimationUI = Ui.Go("UnlockAnimation", hud);
        for (int i = 0; i < 3; i++)
        {
            // The three unlock images are only children of the pop-up and are not stored on the
            // control.
            Ui.Image(control.UnlockAnimationUI.transform, "Unlock" + i, false);
        }
        // Sized arrays whose sprites are all null.
        control.UnlockEqSprite = new Sprite[6];
        control.UnlockMercSprite = new Sprite[3];
        control.RebornPanel = Ui.Go("RebornPanel", hud, false);
        control.RebornPanelText = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            control.RebornPanelText[i] = Ui.Text(control.RebornPanel.transform, "Text" + i);
        }
        control.NoAdsText = Ui.Text(hud, "NoAdsText");
        control.NoAdsText.enabled = false;
    }

    /// <summary>
    /// The fight's HUD that _Main and the multiplayer scene share: the monster's name and health
    /// bar, the boss timer, where the damage numbers show, and the skill bar, whose buttons each
    /// have their name Text and the cooldown overlay with its Text.
    /// </summary>
    static MonsterUI BuildFightHud(Transform hud, out GameObject timer)
    {
        MonsterUI monster = Ui.Add<MonsterUI>("MonsterUI", hud);
        monster.nameText = Ui.Text(monster.transform, "Name");
        monster.frontBar = Ui.Image(monster.transform, "HealthBar");
        monster.healthText = Ui.Text(monster.transform, "Health");

        timer = Ui.Add<BossTimerHandler>("BossTimer", hud).gameObject;
        // The fill image starts inactive and the "Timer" holder starts hidden.
        Ui.Image(timer.transform, "Fill").gameObject.SetActive(false);
        Ui.Text(Ui.Go("Timer", timer.transform, false).transform, "Seconds");
        damageTextPos = Ui.Go("DamageTextPos", hud).transform;

        skillPanel = Ui.Go("SkillPanel", hud);
        SkillButtonHandler bar = Ui.Add<SkillButtonHandler>("SkillActivateHandler", skillPanel.transform);
        for (int i = 0; i < 6; i++)
        {
            // Each lambda needs its own copy of the index. Capturing i itself would make all six
            // buttons call SkillButtonActivate(6).
            int skill = i;
            Button button = Ui.Button(bar.transform, "Skill" + i, "", () => bar.SkillButtonActivate(skill));
            Ui.Text(Ui.Image(button.transform, "Cooldown").transform, "Seconds");
            // Child 0 is the label Text made by Ui.Button and child 1 is the Cooldown image, so
            // this hides the cooldown overlay until it is needed.
            button.transform.GetChild(1).gameObject.SetActive(false);
        }
        return monster;
    }

    static void BuildOverlays()
    {
        // The settings canvas stays enabled. Its panel goes to both the tutorial and SettingsMenu.
        Canvas setting = Ui.Canvas("SettingCanvas");
        GameObject settingPanel = Ui.Go("SettingPanel", setting.transform);

        // The tutorial steps are shown one by one on the tutorial canvas; child 0 is its backdrop.
        Canvas canvas = Ui.Canvas("TutorialCanvas", false);
        TutorialManager tutorial = canvas.gameObject.AddComponent<TutorialManager>();
        // Each step is a hidden child of the tutorial canvas. The backdrop is made before any
        // step, which keeps it at child 0.
        System.Func<string, GameObject> step = name => Ui.Go(name, canvas.transform, false);
        Ui.Go("Backdrop", canvas.transform);
        tutorial.HeroUpgradeCanvas = heroCanvas;
        tutorial.InventoryCanvas = inventoryCanvas;
        tutorial.SettingCanvas = setting;
        // Index 0 is the hero button's Image and index 1 is the inventory button's Image.
        tutorial.uiButton = new Image[] { heroButton.GetComponent<Image>(), inventoryButton.GetComponent<Image>() };
        tutorial.skillPanel = skillPanel;
        tutorial.settingPanel = settingPanel;
        tutorial.tutorialOne = step("TutorialOne");
        tutorial.tutorialOneStepTwo = step("TutorialOneStepTwo");
        tutorial.tutorialOneStepTwoPart2 = step("TutorialOneStepTwoPart2");
        tutorial.tutorialOneStepThree = step("TutorialOneStepThree");
        tutorial.tutorialTwo = step("TutorialTwo");
        tutorial.tutorialTwoPart2 = step("TutorialTwoPart2");
        tutorial.tutorialTwoStepTwo = step("TutorialTwoStepTwo");
        tutorial.tutorialTwoStepThree = step("TutorialTwoStepThree");
        tutorial.tutorialThree = step("TutorialThree");
        tutorial.tutorialThreeStepTwo = step("TutorialThreeStepTwo");
        tutorial.tutorialThreeStepThree = step("TutorialThreeStepThree");
        tutorial.tutorialThreeStepFour = step("TutorialThreeStepFour");
        tutorial.tutorialThreeStepFive = step("TutorialThreeStepFive");
        tutorial.tutorialThreeStepSix = step("TutorialThreeStepSix");
        tutorial.tutorialThreeStepSix2 = step("TutorialThreeStepSix2");
        tutorial.gachaPanelOverlay = step("GachaPanelOverlay");
        tutorial.endTutorial = Ui.Button(canvas.transform, "EndTutorial", "OK", tutorial.EndTutorial);
        // Called only after every field of the tutorial is assigned.
        Tutorials.Build(tutorial);

        ChangeCameraView view = Ui.Canvas("CameraViewCanvas", false).gameObject.AddComponent<ChangeCameraView>();
        // The same five-camera array that GemShop and the 3D views get.
        view.CameraView = cameras;
        view.mainUI = mainUI;
        view.settingUI = setting;
        view.mainUIAnimator = mainUI.GetComponent<Animator>();
        view.damageTextPos = damageTextPos;

        fade.FadingCanvas = Ui.Canvas("FadeCanvas", false);
        fade.SceneFadingAnimator = fade.FadingCanvas.gameObject.AddComponent<Animator>();
        fade.biomeImage = Ui.Image(fade.FadingCanvas.transform, "BiomeImage");
        fade.biomeText = Ui.Text(fade.FadingCanvas.transform, "BiomeName");
        // One null sprite slot per biome, matching the length of Program.Biomes.
        fade.biomeSprite = new Sprite[Program.Biomes.Length];
        // Comes last because it needs the ChangeCameraView built above.
        SettingsMenu.Build(managers, settingPanel.transform, view);
    }
}
