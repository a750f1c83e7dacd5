/*
 * Chooses the entry animation played by the first child's Animator when this text spawns. In
 * single player, camera views 2 and 3 use "TextAnimationRight"; every other view, and all of
 * multiplayer, uses "TextAnimation".
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimatedFont : MonoBehaviour
{
    public Text _text;

    public Text _outlineText;

    public Image CritImage;

    [SerializeField]
    public float timeToStartDestroy = 1f;

    [SerializeField]
    public float timeToDestroy = 1f;

    void Start()
    {
        if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
        {
            // Only single player looks up ChangeCameraView, so multiplayer needs no such object in
            // the scene. Single player does need one, or this lookup throws.
            if (FindObjectOfType<ChangeCameraView>().CameraIndex == 2 || (FindObjectOfType<ChangeCameraView>().CameraIndex == 3))
            {
                transform.GetChild(0).GetComponent<Animator>().Play("TextAnimationRight");
            }
            else
            {
                transform.GetChild(0).GetComponent<Animator>().Play("TextAnimation");
            }
        }
        else
        {
            transform.GetChild(0).GetComponent<Animator>().Play("TextAnimation");
        }
    }
}
