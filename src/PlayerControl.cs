/*
 * Handles taps while enabled, for single-player or for the locally owned Photon view. If the
 * player can tap and the Monster found is alive, the tap damages it, plays the hit animation,
 * counts the tap and shows the hit effect.
 */
using UnityEngine;

public class PlayerControl : Photon.MonoBehaviour
{

    private Player player;
    private PlayerAnimation anim;
    private MonsterHitEffectHandler hiteffect;


    void Start()
    {

        player = GetComponent<Player>();
        anim = GetComponent<PlayerAnimation>();
        hiteffect = GetComponent<MonsterHitEffectHandler>();

    }

    void OnEnable()
    {

        // Paired with the unsubscribe in OnDisable, so a disabled player receives no taps.
        ControlManager.OnTap += Tap;

    }

    void OnDisable()
    {

        ControlManager.OnTap -= Tap;

    }

    public void Tap()
    {
        if (GameManager.instance._gameState == GameState.SINGLEPLAYER || GetComponent<PhotonView>().isMine)
        {

            if (player.canTap)
            {

                // Checks the first Monster found in the scene.
                if (FindObjectOfType<Monster>().isDead() == false)
                {

                    player.DamageMonster();
                    anim.DetectTap();
                    player._newPlayer._playerTotalTaps++;

                    hiteffect.ActivateHitEffect();

                    if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
                    {
                        EventManager.TriggerEvent("CloseUpSettingButton");

                    }

                }
            }
        }
    }
}
