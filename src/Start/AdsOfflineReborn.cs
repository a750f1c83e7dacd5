using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ad offer window, the egg helpers that an ad reward summons, the offline gold button and
/// the reborn button with its panel. The receive-gold and reborn buttons show by their Image.
/// </summary>
public static class AdsOfflineReborn
{
    /// <summary>
    /// The eggs on the Player prefab: each attacks on its "Attack" trigger (the clip's DoDamage
    /// event); the ad versions hit harder.
    /// </summary>
    public static void RegisterEggs()
    {
        GameObject player = Resources.Load<GameObject>("Player");
        UnityAds ads = player.GetComponent<UnityAds>();
        ads.dragonEggNorm = Egg(player, "DragonEggNorm", 5f);
        ads.dragonEggAds = Egg(player, "DragonEggAds", 10f);
        ads.mechaEggNorm = Egg(player, "MechaEggNorm", 5f);
        ads.mechaEggAds = Egg(player, "MechaEggAds", 10f);
    }

    static GameObject Egg(GameObject player, string name, float multiplier)
    {
        GameObject egg = Ui.Go(name, player.transform, false);
        egg.AddComponent<Animator>().AddEvent("Attack", "DoDamage", 0.3f);
        egg.AddComponent<MercenaryReward>().multiplier = multiplier;
        return egg;
    }

    public static void Build(MainUIControlScript control)
    {
        Transform hud = control.transform;

        AdsUIUpdate window = control.AdsWindow.AddComponent<AdsUIUpdate>();
        window.TextQuestion = Ui.Text(window.transform, "Question");
        window.PopUpImage = new Image[2];
        window.RewardText = new Text[2];
        for (int i = 0; i < 2; i++)
        {
            window.PopUpImage[i] = Ui.Image(window.transform, i == 0 ? "Normal" : "Boosted");
            window.RewardText[i] = Ui.Text(window.PopUpImage[i].transform, "Reward");
        }
        window.rewardSprite = new Sprite[10];
        Ui.Button(window.transform, "WatchButton", "Watch", control.WatchAd);
        Ui.Button(window.transform, "SkipButton", "Skip", control.SkipWatchAd);

        ReceiveGoldButton gold = Ui.Image(hud, "ReceiveGoldButton", false).gameObject.AddComponent<ReceiveGoldButton>();
        gold.gameObject.AddComponent<Button>().onClick.AddListener(gold.ButtonPressed);
        gold.afkGold = Ui.Text(gold.transform, "AfkGold");
        gold.afkGold.gameObject.AddComponent<Animator>();

        RebornScript reborn = Ui.Image(hud, "RebornButton", false).gameObject.AddComponent<RebornScript>();
        reborn.gameObject.AddComponent<Button>().onClick.AddListener(control.OpenRebornPanel);
        Ui.Button(control.RebornPanel.transform, "RebornConfirm", "Reborn", reborn.Reborn);
        Ui.Button(control.RebornPanel.transform, "RebornClose", "Close", control.CloseRebornPanel);
    }
}
