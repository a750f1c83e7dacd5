using UnityEngine;

/// <summary>
/// The scene pieces of the levels and the bonus gold: each biome scene's floor (BiomeManager with
/// its base block), the unlock pop-up's canvas and close button, and the gold pinata.
/// </summary>
public static class Levels
{
    static GameObject baseBlock, kenny;

    /// <summary>
    /// A biome scene's floor, as the editor built it: a BiomeManager whose base block is the tile
    /// prefab, given the biome's BiomeData.
    /// </summary>
    public static void BuildFloor(int biome)
    {
        BiomeManager floor = Ui.Add<BiomeManager>("BiomeManager");
        floor.baseBlock = baseBlock ?? (baseBlock = BuildBaseBlock());
        floor.SetNewBiome(Resources.Load<BiomeData>("AssetData/BiomeData/" + Program.Biomes[biome]));
    }

    /// <summary>
    /// The tile: children 0-3 the small spawners, 4 the middle spawner, 5 the visual holder.
    /// </summary>
    static GameObject BuildBaseBlock()
    {
        GameObject root = Resources.NewPrefab("BaseBlock");
        Block block = root.AddComponent<Block>();
        for (int i = 0; i < 4; i++)
        {
            block.smallSpawners[i] = Ui.Go("SmallSpawner" + i, root.transform).transform;
        }
        block.middleSpawner = Ui.Go("MiddleSpawner", root.transform).transform;
        Ui.Go("Visual", root.transform);
        return root;
    }

    public static void Build(MainUIControlScript control)
    {
        // The pop-up's clips bring it on screen and take it off; a disabled canvas is off screen.
        Canvas popUp = control.UnlockAnimationUI.AddComponent<Canvas>();
        popUp.enabled = false;
        Ui.Button(popUp.transform, "CloseUnlock", "OK", control.CloseUnlockAnimation);
        control.gameObject.AddComponent<UnlockClips>().popUp = popUp;
        Animator anim = control.GetComponent<Animator>();
        anim.AddEvent("UnlockAnimation", "ShowUnlock");
        anim.AddEvent("UnlockAnimationToInventory", "HideUnlock", 0.5f);
        BuildPinata();
    }

    /// <summary>
    /// The gold pinata: DestroyKenny brings a new one under its visual holder every few seconds,
    /// and its rotation clip ends by removing it; "Cube" is where its coins drop. The tapped part
    /// is a child of the prefab, which it destroys when broken.
    /// </summary>
    static void BuildPinata()
    {
        if (kenny == null)
        {
            kenny = Resources.NewPrefab("Kenny");
            GameObject body = Ui.Go("KennyBody", kenny.transform);
            body.AddComponent<BoxCollider>();
            body.AddComponent<kennyGoldDrop>();
        }
        GameObject root = Ui.Kept("KennyPinata");
        root.AddComponent<Animator>().AddEvent("KennyRotation", "destroyEndframe", 4f);
        DestroyKenny pinata = root.AddComponent<DestroyKenny>();
        pinata.kennyPrefab = kenny;
        pinata.kennyVisual = Ui.Go("KennyVisual", pinata.transform);
        Ui.Go("Cube", pinata.transform);
    }
}

/// <summary>
/// Stands in for the curves of MainUICanvas's unlock clips, which move the pop-up on and off screen.
/// </summary>
public class UnlockClips : MonoBehaviour
{
    public Canvas popUp;

    void ShowUnlock()
    {
        popUp.enabled = true;
    }

    void HideUnlock()
    {
        popUp.enabled = false;
    }
}
