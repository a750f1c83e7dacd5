/*
 * Plays the tap attack animation on the player's body and armor animators. In single-player it
 * runs locally; otherwise a Photon RPC runs it on every client. Each hit fires the Tap trigger and
 * restarts a 0.3-second countdown that is fed into both animators' timer float.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimation : MonoBehaviour
{

    /// <summary>
    /// Looked up through GetComponent on every read, so the current visuals are always used.
    /// </summary>
    public Animator animatorBody
    {

        get
        {
            return GetComponent<Player>().playerVisual.GetComponent<Animator>();
        }

    }

    public Animator animatorArmor
    {

        get
        {
            return GetComponent<Player>()._newPlayer._playerArmor.visualEquipment.GetComponent<Animator>();
        }

    }

    private float timer;
    private Coroutine attackAnimation;

    public void DetectTap()
    {

        if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
        {

            PlayerAnimationHit();
        }
        else
        {

            GetComponent<PhotonView>().RPC("PlayerAnimationHit", PhotonTargets.All);

        }


    }

    [PunRPC]
    public void PlayerAnimationHit()
    {

        animatorBody.SetTrigger("Tap");
        animatorArmor.SetTrigger("Tap");
        timer = 0.3f;

        // The running countdown is stopped before a new one starts, so only one coroutine
        // subtracts deltaTime from the shared timer.
        if (attackAnimation != null) StopCoroutine(attackAnimation);
        attackAnimation = StartCoroutine(AttackAnimation());
    }

    IEnumerator AttackAnimation()
    {

        while (timer > 0)
        {
            // Waits a frame before each decrement, so the last value sent to the animators is zero
            // or below.
            yield return null;

            timer -= Time.deltaTime;

            animatorBody.SetFloat("timer", timer);
            animatorArmor.SetFloat("timer", timer);
        }



    }

}
