/*
 * Keeps a three-slot strip of biome previews in PreviewObject. Each call slides the pictures one
 * slot toward index 0 and draws a fresh random sprite for the last slot. The biome array is chosen
 * by nextLevel, and prevLevel only decides whether the first slot is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class BiomePreview : MonoBehaviour
{
    public Sprite[] GrassLand;

    public Sprite[] Dessert;
    public Sprite[] Lake;
    public Sprite[] Ruin;
    public Sprite[] Snowland;
    public Sprite[] Volcano;
    public Sprite[] UnderWorld;

    public GameObject[] PreviewObject;

    public void BiomePreviewUI(int prevLevel, int currentLevel, int nextLevel)
    {
        // A negative prevLevel hides the first slot. Otherwise that slot takes the middle slot's
        // picture before the middle one is overwritten, so the order of these assignments matters.
        if (prevLevel < 0)
        {
            PreviewObject[0].GetComponent<Image>().enabled = false;
        }
        else
        {
            PreviewObject[0].GetComponent<Image>().enabled = true;
            PreviewObject[0].GetComponent<Image>().sprite = PreviewObject[1].GetComponent<Image>().sprite;
        }

        PreviewObject[1].GetComponent<Image>().sprite = PreviewObject[2].GetComponent<Image>().sprite;
        // nextLevel maps 0 to GrassLand through 6 to UnderWorld, with 4 as Volcano and 5 as
        // Snowland. Any other value leaves slot 2 unchanged, so it then matches slot 1. The
        // integer Random.Range excludes its upper bound, giving a valid index for a non-empty
        // array.
        if (nextLevel == 0)
        {
            PreviewObject[2].GetComponent<Image>().sprite = GrassLand[Random.Range(0, GrassLand.Length)];
        }
        else if (nextLevel == 1)
        {
            PreviewObject[2].GetComponent<Image>().sprite = Dessert[Random.Range(0, Dessert.Length)];
        }
        else if (nextLevel == 2)
        {
            PreviewObject[2].GetComponent<Image>().sprite = Lake[Random.Range(0, Lake.Length)];
        }
        else if (nextLevel == 3)
        {
            PreviewObject[2].GetComponent<Image>().sprite = Ruin[Random.Range(0, Ruin.Length)];
        }
        else if (nextLevel == 4)
        {
            PreviewObject[2].GetComponent<Image>().sprite = Volcano[Random.Range(0, Volcano.Length)];
        }
        else if (nextLevel == 5)
        {
            PreviewObject[2].GetComponent<Image>().sprite = Snowland[Random.Range(0, Snowland.Length)];
        }
        else if (nextLevel == 6)
        {
            PreviewObject[2].GetComponent<Image>().sprite = UnderWorld[Random.Range(0, UnderWorld.Length)];
        }

    }

}
