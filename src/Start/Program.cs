using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: registers the prefabs and the scenes by build index, then runs the console host
/// (the stand-in for the screen and the touch screen) from scene 0.
/// </summary>
public static class Program
{
    /// <summary>
    /// The biomes in build order: biome i is scene 2 + 2i by day and the next index by night.
    /// </summary>
    public static readonly string[] Biomes = { "Grassland", "Desert", "Lake", "Ruin", "Volcano", "Snowland", "Underworld" };

    public static void Main(string[] args)
    {
        Prefabs.Register();
        SceneManager.RegisterScene(0, "Loading", BuildLoadingScene);
        SceneManager.RegisterScene(1, "_Main", MainScene.Build);
        for (int i = 0; i < 14; i++)
        {
            int biome = i / 2;
            SceneManager.RegisterScene(2 + i, Biomes[biome] + (i % 2 == 0 ? "Day" : "Night"), () => BuildBiomeScene(biome));
        }
        SceneManager.RegisterScene(16, "Multiplayer", MainScene.BuildMultiplayer);
        ConsoleHost.Run(0);
    }

    /// <summary>
    /// Scene 0: the loading screen. SceneLoader and its canvas are kept across the load of _Main;
    /// the start button shows once it has loaded.
    /// </summary>
    static void BuildLoadingScene()
    {
        SceneLoader loader = Ui.Kept("SceneLoader").AddComponent<SceneLoader>();
        loader.scene = 1;
        Ui.Add<AudioSource>("LoadingSound", loader.transform);

        Canvas canvas = Ui.Canvas("LoadingCanvas");
        canvas.gameObject.AddComponent<Animator>();
        loader.canvas = canvas.gameObject;
        loader.loadingText = Ui.Text(canvas.transform, "LoadingText", "Loading...");
        loader.loadingObject = new GameObject[] { loader.loadingText.gameObject };
        loader.loadedObject = new Animator[] { Ui.Add<Animator>("Logo", canvas.transform), Ui.Add<Animator>("Sword", canvas.transform) };
        Button start = Ui.Button(canvas.transform, "StartButton", "Start", loader.StartGame);
        start.gameObject.SetActive(false);
        loader.button = start.gameObject;
    }

    /// <summary>
    /// Scenes 2-15: what the code finds in a biome scene, "LevelVisuals" with the ring children
    /// that LevelManager.setNewBiome moves into its rings, and the biome's floor.
    /// </summary>
    static void BuildBiomeScene(int biome)
    {
        GameObject visuals = Ui.Go("LevelVisuals");
        for (int i = 0; i < MainScene.RingCount; i++)
        {
            Ui.Go(Biomes[biome] + "Ring" + i, visuals.transform);
        }
        Levels.BuildFloor(biome);
    }
}
