using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prefabs that the code instantiates or takes from the pool, built in code and registered
/// with Resources under the names that the code and the data use.
/// </summary>
public static class Prefabs
{
    /// <summary>
    /// The pooled effects of ObjectPoolingData and how long each shows before it goes back to the
    /// pool (the code that spawns them never returns them).
    /// </summary>
    static readonly (string name, float seconds)[] Effects =
    {
        ("LevelUpEffect", 1.5f), ("CataclysmEffect", 3f), ("SevenSlashEffect", 3f), ("GateOfJusticeEffect", 20f),
        ("DragonBloodEffect", 30f), ("FinalJudgementEffect", 3f), ("FinalJudgementHit", 2f), ("MidasBlessingHalo", 20f)
    };

    public static void Register()
    {
        // The weapon models, registered before any WeaponData asset names them: child 0 holds the
        // sword trail that SlashAnimation switches on for a swing.
        for (int i = 0; i < 12; i++)
        {
            Ui.Add<PigeonCoopToolkit.Effects.Trails.Trail>("Trail", Resources.NewPrefab("Models/Sword" + i.ToString("00")).transform);
        }
        BuildPlayer();
        MainScene.RegisterMercPrefabs();
        AdsOfflineReborn.RegisterEggs();
        BuildEnemy();
        BuildCoin("Coin");
        BuildCoin("TreasureChestGold");
        BuildDamageText();
        foreach (var effect in Effects)
        {
            Resources.NewPrefab(effect.name).AddComponent<DespawnAfterSeconds>().timeToDespawn = effect.seconds;
        }
        // Final Judgement's charge: its particles gather to the middle (with their ParticleSystem).
        Resources.Load<GameObject>("FinalJudgementEffect").AddComponent<FinalJudgmentEffect>();
    }

    /// <summary>
    /// The hero: Player first, so that its Start (Init) runs before NetworkPlayer's sends
    /// "LoadGame". The armour socket is the root; the weapon socket is a bone of the body.
    /// </summary>
    static void BuildPlayer()
    {
        GameObject root = Resources.NewPrefab("Player");
        Player player = root.AddComponent<Player>();
        root.AddComponent<PhotonView>();
        player._newPlayer = new PlayerDefault();
        player.canTap = true;
        player.currentWeapon = Resources.Load<EquipmentData>("AssetData/WeaponData/Weapon00");
        player.currentArmor = Resources.Load<EquipmentData>("AssetData/ArmorData/Armor00");
        player.playerSkillsHandler = new SkillButtonHandler[2];

        player.playerVisual = Ui.Go("Body", root.transform);
        // The swing clip's events turn the weapon's trail on and off.
        Animator body = player.playerVisual.AddComponent<Animator>();
        body.AddEvent("Tap", "SwordTrailOn");
        body.AddEvent("Tap", "SwordTrailOff", 0.3f);
        player.playerVisual.AddComponent<SlashAnimation>();
        PlayerBones bones = player.playerVisual.AddComponent<PlayerBones>();
        bones.weaponSocket = player.weaponSocket = Ui.Go("WeaponSocket", player.playerVisual.transform).transform;
        bones.head = Ui.Go("Head", player.playerVisual.transform).transform;
        for (int i = 0; i < 2; i++)
        {
            player.mercenarySpawnPoint[i] = Ui.Add<Mercenary>("MercSocket" + i, root.transform).transform;
        }

        root.AddComponent<PlayerAnimation>();
        root.AddComponent<PlayerControl>().enabled = false;
        MonsterHitEffectHandler hits = root.AddComponent<MonsterHitEffectHandler>();
        hits.skillEffectHandler = Ui.Go("HitEffects", root.transform).transform;
        for (int i = 0; i < 3; i++)
        {
            Ui.Go("HitEffect" + i, hits.skillEffectHandler, false);
        }
        root.AddComponent<UnityAds>();
        root.AddComponent<PassiveGoldGeneration>();
        root.AddComponent<NetworkPlayer>();
        root.AddComponent<TransitionToNextScene>();
    }

    /// <summary>
    /// The monster holder: children 1 and 2 are the spawn effects that Monster shows between
    /// monsters; the visual comes from the MonsterData.
    /// </summary>
    static void BuildEnemy()
    {
        GameObject root = Resources.NewPrefab("Enemy");
        root.AddComponent<MonsterChestReward>().TimeTillChest = 60f;
        root.AddComponent<Monster>();
        root.AddComponent<PhotonView>();
        root.AddComponent<Animator>();
        root.AddComponent<TransitionToNextScene>();
        Ui.Go("Shadow", root.transform);
        Ui.Go("SpawnEffect", root.transform, false);
        Ui.Go("BossSpawnEffect", root.transform, false);
    }

    /// <summary>
    /// A dropped coin, or the treasure chest that opens the ad offer; child 0 spins.
    /// </summary>
    static void BuildCoin(string name)
    {
        GameObject root = Resources.NewPrefab(name);
        root.AddComponent<Rigidbody>();
        root.AddComponent<BoxCollider>();
        root.AddComponent<CoinDrop>();
        Ui.Go("Visual", root.transform);
        if (name == "TreasureChestGold")
        {
            root.AddComponent<Animator>();
            root.AddComponent<TreasureChestReset>();
        }
    }

    /// <summary>
    /// The damage number: child 0 holds the Animator; one Text stands for the text and its outline.
    /// </summary>
    static void BuildDamageText()
    {
        GameObject root = Resources.NewPrefab("Text");
        AnimatedFont font = root.AddComponent<AnimatedFont>();
        root.AddComponent<DespawnAfterSeconds>().timeToDespawn = 1f;
        Transform anim = Ui.Add<Animator>("Anim", root.transform).transform;
        font._text = font._outlineText = Ui.Text(anim, "Damage");
        font.CritImage = Ui.Image(anim, "Crit", false);
    }
}
