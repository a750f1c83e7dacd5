/*
 * Shows a biome title card over an async scene load, then removes it and allows tapping again.
 * FadeInAnimation starts the load, waits for a Player and for isStart, blocks taps, sets the biome
 * sprite and name, and plays the load animation. It then waits for the load plus one second and
 * starts FadeOutAnimation. FadeOutAnimation hides the canvas after half a second and fires
 * tutorial events according to TutorialManager flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneFadeInOut : MonoBehaviour
{
    public bool isStart;
    public Canvas FadingCanvas;
    public float fadeSpeed = 1.5f;

    public Image biomeImage;
    public Text biomeText;
    public Sprite[] biomeSprite;

    public Animator SceneFadingAnimator;

    public Player localPlayer;
    /// <summary>The running fade-out, stopped when a new level load starts.</summary>
    Coroutine fadeOut;

    IEnumerator FadeOutAnimation()
    {
        FadingCanvas.enabled = true;
        SceneFadingAnimator.Play("LoadLevelFinish");

        // Tutorial UI is disabled unless the first tutorial is active.
        if (!TutorialManager.isTutorialOne)
        {
            EventManager.TriggerEvent("DisableTutorialUI");
        }

        yield return new WaitForSeconds(0.5f);

        FadingCanvas.enabled = false;
        localPlayer.canTap = true;



        if (TutorialManager.isTutorialTwo && TutorialManager.isTutorialOneEnded && !TutorialManager.isTutorialTwoEnded)
        {
            EventManager.TriggerEvent("TutorialTwo");
        }

        if (TutorialManager.isTutorialThree && !TutorialManager.isTutorialThreeEnded)
        {
            EventManager.TriggerEvent("TutorialThree");
        }
       

        yield break;
    }

    public IEnumerator FadeInAnimation(int scene, int BiomeLevel)
    {
        // Stops a fade-out left running from an earlier load, so that it cannot hide the canvas or
        // re-enable taps during this load.
        if (fadeOut != null) StopCoroutine(fadeOut);

        var sync = SceneManager.LoadSceneAsync(scene);
        // The player is looked up only when missing, polling every frame until one exists.
        if (localPlayer == null)
        {
            
            yield return new WaitUntil(()=>FindObjectOfType<Player>() != null);
            localPlayer = FindObjectOfType<Player>();
        }

        // Waits until isStart is set true elsewhere, and stays here until then.
        yield return new WaitUntil(() => isStart);

        FadingCanvas.enabled = true;
        localPlayer.canTap = false;

        UpdateSprite(BiomeLevel);

        SceneFadingAnimator.Play("LoadLevel");

        yield return new WaitUntil(() => sync.isDone);

        yield return new WaitForSeconds(1);
        QualityLevel.instance.DelayCheck();

        fadeOut = StartCoroutine(FadeOutAnimation());
        StopCoroutine(FadeInAnimation(scene, BiomeLevel));

    }

    void UpdateSprite(int BiomeLevel)
    {
        // BiomeLevel indexes biomeSprite directly, so it must lie within the array; names exist
        // for 0 to 6, and any other value keeps the previous text.
        biomeImage.sprite = biomeSprite[BiomeLevel];

        if (BiomeLevel == 0)
        {
            biomeText.text = "Grassland";
        }
        else if (BiomeLevel == 1)
        {
            biomeText.text = "Desert";
        }
        else if (BiomeLevel == 2)
        {
            biomeText.text = "Lake";
        }
        else if (BiomeLevel == 3)
        {
            biomeText.text = "Ruin";
        }
        else if (BiomeLevel == 4)
        {
            biomeText.text = "Volcano";
        }
        else if (BiomeLevel == 5)
        {
            biomeText.text = "Snowland";
        }
        else if (BiomeLevel == 6)
        {
            biomeText.text = "Underworld";
        }
    }
}
