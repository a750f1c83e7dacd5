using CompleteProject;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Scene 1 "_Main": the managers, cameras and light, and the canvases built in the other
/// MainScene files. Every root is kept across the biome scene loads (TransitionToNextScene),
/// except the empty "LevelVisuals" that NetworkPlayer's first setNewBiome looks for.
/// </summary>
public static partial class MainScene
{
    /// <summary>
    /// Rings per biome in the LevelData assets; LevelManager holds one transform for each.
    /// </summary>
    public const int RingCount = 3;

    static Transform managers;
    static Camera[] cameras;

    public static void Build()
    {
        // GameManager wakes first: the other managers read GameManager.instance as they wake.
        managers = Ui.Kept("_Manager").transform;
        Ui.Add<GameManager>("GameManager", managers);
        Ui.Add<LanguageManager>("LanguageManager", managers);
        BuildLevelManager();
        BuildSharedManagers();
        Ui.Add<Purchaser>("Purchaser", managers);
        Ui.Add<GoogleApiManager>("GoogleApiManager", managers);
        BuildNetworkManager();

        cameras = new Camera[5];
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i] = Ui.Kept("Camera" + i).AddComponent<Camera>();
            cameras[i].tag = "MainCamera";
            cameras[i].enabled = i == 0;
            cameras[i].gameObject.AddComponent<cameraShake>();
        }
        Ui.Kept("Directional Light").AddComponent<Light>();
        Ui.Go("LevelVisuals");

        BuildHud();
        BuildHeroPanel();
        BuildInventory();
        BuildOverlays();
        Levels.Build(mainUI.GetComponent<MainUIControlScript>());
        AdsOfflineReborn.Build(mainUI.GetComponent<MainUIControlScript>());
        BuildHeroSkills();
        BuildMercEquipment();
        GemShop.Build(mainUI.transform, cameras);
        PlayerSkillsManager skills = Ui.Add<PlayerSkillsManager>("SkillManager", managers);
        skills.cheatButton = cheat;
        skills.tapLevelUpButton = heroRow;
    }

    static void BuildLevelManager()
    {
        LevelManager levels = Ui.Add<LevelManager>("LevelManager", managers);
        levels.levelOrder = LevelOrder();
        levels.biomeRingTransforms = new Transform[RingCount];
        for (int i = 0; i < RingCount; i++)
        {
            levels.biomeRingTransforms[i] = Ui.Go("Ring" + i, levels.transform).transform;
        }
        fade = levels.gameObject.AddComponent<SceneFadeInOut>();
    }

    /// <summary>
    /// The managers that the main and the multiplayer scene both hold.
    /// </summary>
    static void BuildSharedManagers()
    {
        Ui.Add<ObjectPooling>("PoolManager", managers).ObjectPoolData = Resources.Load<ObjectPoolingData>("AssetData/ObjectPoolingData");
        BuildAudioManager();
        Ui.Add<MercenaryManager>("MercenaryManager", managers);
        Ui.Add<QualityLevel>("QualityManager", managers).unlitMaterials = new Material[0];
        Ui.Add<SaveLoadScript>("SaveLoad", managers);
        Ui.Add<ControlManager>("ControlManager", managers);
        Ui.Add<EventSystem>("EventSystem", managers);
    }

    /// <summary>
    /// LevelManager's levelOrder: the seven biomes' level data.
    /// </summary>
    static LevelData[] LevelOrder()
    {
        LevelData[] order = new LevelData[Program.Biomes.Length];
        for (int i = 0; i < order.Length; i++)
        {
            order[i] = Resources.Load<LevelData>("AssetData/LevelData/Level" + i);
        }
        return order;
    }

    static void BuildAudioManager()
    {
        AudioManager audio = Ui.Add<AudioManager>("AudioManager", managers);
        audio.gameObject.AddComponent<AudioListener>();
        audio.audioData = Resources.Load<AudioData>("AssetData/AudioData");
        audio.EffectSources = new AudioSource[5];
        // Each effect source keeps a pitch of its own, so the repeated slashes and hits vary.
        for (int i = 0; i < audio.EffectSources.Length; i++)
        {
            PitchShifter pitch = audio.gameObject.AddComponent<PitchShifter>();
            pitch.src = audio.EffectSources[i] = audio.gameObject.AddComponent<AudioSource>();
            pitch.pitchRange = new PigeonCoopToolkit.Utillities.Range { Min = 0.9f, Max = 1.1f };
        }
        audio.BGMSources = audio.gameObject.AddComponent<AudioSource>();
        audio.AmbianceSources = audio.gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// In single player NetworkManager spawns the hero and the monster at its spawn points.
    /// </summary>
    static void BuildNetworkManager()
    {
        NetworkManager network = Ui.Add<NetworkManager>("NetworkManager", managers);
        network.gameObject.AddComponent<PhotonView>();
        network.player1 = Resources.Load<GameObject>("Player");
        network.enemy1 = Resources.Load<GameObject>("Enemy");
        network.spawnPoints = new Transform[] { Ui.Go("PlayerSpawn", network.transform).transform };
        network.enemySpawnPoint = Ui.Go("EnemySpawn", network.transform).transform;
        network.enemySpawnPoint.position = new Vector3(0, 0, 5);
    }
}
