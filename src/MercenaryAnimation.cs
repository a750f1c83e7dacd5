/*
 * Sits on a mercenary visual and exposes hit, special-skill and hit-effect methods that forward to
 * the owning Mercenary in the parents or, when there is none, to a MercenaryReward on the same
 * object. DoDamage and AttackHitEffect handle both cases; SpawnSpecialSkill reads the Mercenary
 * without a null check, so it needs one in the parents. Special skills are chosen by mercID and
 * level, each rolling a chance for an extra hit with an effect, and one also raises gravity
 * briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MercenaryAnimation : MonoBehaviour
{
    /// <summary>
    /// The hit sound plays in both cases; the owner check inside Mercenary.DoDamage decides whether
    /// damage is applied.
    /// </summary>
    public void DoDamage() {
        AudioManager.instance.mercHit();
        
        if(GetComponentInParent<Mercenary>() != null) {
            GetComponentInParent<Mercenary>().DoDamage();
        }
        else {
            GetComponent<MercenaryReward>().DoDamage();
        }
    }
    
    public void SpawnSpecialSkill() {
        Mercenary mercenary = GetComponentInParent<Mercenary>();

        // These three only roll from level 600, the third skill tier.
        if(mercenary.unlockData.mercLevel >= 600) {
            //Skill #2
            if(mercenary.mercID == 14) {
                
                float skillRate = 0.2f;
                // Random.Range with floats includes both ends, so roll <= 0.2 succeeds about one
                // time in five.
                float roll = Random.Range(0f, 1f);

                if(roll <= skillRate) {
                    // Parented to the Mercenary object and placed 1.3 above it; the DoDamage after
                    // it is an extra hit on top of the normal attack.
                    GameObject skillEffect = Instantiate(mercenary.Merc.specialSkillEffect);
                    
                    skillEffect.transform.SetParent(mercenary.transform);
                    skillEffect.transform.localPosition = new Vector3(0f, 1.3f, 0f);
                    skillEffect.transform.LookAt(new Vector3(0f, 1.3f, 0f));

                    GetComponentInParent<Mercenary>().DoDamage(); 
                }
                
                
            }

            //Skill #3
            if (mercenary.mercID == 15) {
                float skillRate = 0.3f;
                float roll = Random.Range(0f, 1f);

                if(roll <= skillRate) {
                    GameObject skillEffect = Instantiate(mercenary.Merc.specialSkillEffect);
                    
                    skillEffect.transform.SetParent(mercenary.transform);
                    skillEffect.transform.localPosition = new Vector3(0f, 1.3f, 0f);
                    skillEffect.transform.LookAt(new Vector3(0f, 1.3f, 0f));

                    GetComponentInParent<Mercenary>().DoDamage(); 
                }
            }

            //Skill #4
            if (mercenary.mercID == 16) {
                float skillRate = 0.3f;
                float roll = Random.Range(0f, 1f);

                if(roll <= skillRate) {
                    GameObject skillEffect = Instantiate(mercenary.Merc.specialSkillEffect);
                    
                    skillEffect.transform.SetParent(mercenary.transform);
                    skillEffect.transform.localPosition = new Vector3(0f, 1.3f, 0f);
                    skillEffect.transform.LookAt(new Vector3(0f, 1.3f, 0f));

                    GetComponentInParent<Mercenary>().DoDamage(); 
                }
            }
        }

        // This skill starts at level 300 instead of 600.
        if(mercenary.unlockData.mercLevel >= 300 && mercenary.mercID == 22) {

            float skillRate = 0.2f;
            float roll = Random.Range(0f, 1f);

            if(roll <= skillRate) {

                // Spawned unparented at a fixed world point.
                Instantiate(mercenary.Merc.specialSkillEffect, new Vector3(0, 4, 0), new Quaternion(0, 180, 0, 0));

                StartCoroutine(changePhysic());

                Camera.main.GetComponent<cameraShake>().Shake(0.01f, 0.2f);
            }
        }
    }
    IEnumerator changePhysic() {
        // Gravity is swapped to -50 for half a second and then set back to -9.8, not to whatever
        // value it held before.
        Physics.gravity = new Vector3(0, -50, 0);
        yield return new WaitForSeconds(0.5f);
        Physics.gravity = new Vector3(0, -9.8f, 0);
    }

    /// <summary>
    /// A disabled or destroyed visual ends changePhysic before it restores gravity, so it is
    /// restored here.
    /// </summary>
    void OnDisable() {
        Physics.gravity = new Vector3(0, -9.8f, 0);
    }

    public void AttackHitEffect() {
        Mercenary mercenary = GetComponentInParent<Mercenary>();

        if(mercenary == null) {

            //Ghost
            if(GetComponent<MercenaryReward>().mercID == 18) {
                // The reward has no Mercenary, so the effect prefab comes from the player's
                // mercDataList at the same index as the id and is parented to this object's parent
                // at a fixed offset.
                GameObject hitEffect = Instantiate(FindObjectOfType<Player>()._newPlayer.unlockStates.mercDataList[18].normalHitEffect);
                hitEffect.transform.SetParent(transform.parent);
                hitEffect.transform.localPosition = new Vector3(-5.6f, 0.5f, 5.52f);
                hitEffect.transform.LookAt(new Vector3(0f, 1.5f, 0f));
                Debug.Log("Hit");
            }
            
            //Freez
            if(GetComponent<MercenaryReward>().mercID == 7) {
                GameObject hitEffect = Instantiate(FindObjectOfType<Player>()._newPlayer.unlockStates.mercDataList[7].normalHitEffect);
                hitEffect.transform.SetParent(transform.parent);
                hitEffect.transform.localPosition = new Vector3(0f, 3f, 0f);
                hitEffect.transform.LookAt(new Vector3(0f, 1.5f, 0f));
                PlayLaserSound();
            }
            
            return;
        }

        //Samurai Cat
        if(mercenary.mercID == 22) {
            GameObject hitEffect = Instantiate(mercenary.Merc.normalHitEffect);
            hitEffect.transform.SetParent(mercenary.transform);
            hitEffect.transform.localPosition = new Vector3(0f, 0.5f, 0f);
            hitEffect.transform.LookAt(new Vector3(0f, 1.5f, 0f));
            // Invoke finds PlayLaserSound by its name string, so the two must stay in step; the
            // sound comes 0.4 seconds after the effect.
            Invoke("PlayLaserSound", 0.4f);
        }

        //Ghost
        if(mercenary.mercID == 18) {
            GameObject hitEffect = Instantiate(mercenary.Merc.normalHitEffect);
            hitEffect.transform.SetParent(mercenary.transform);
            hitEffect.transform.localPosition = new Vector3(0f, 0.5f, 0f);
            hitEffect.transform.LookAt(new Vector3(0f, 1.5f, 0f));
            PlayLaserSound();
        }

        //Freez
        if(mercenary.mercID == 7) {
            GameObject hitEffect = Instantiate(mercenary.Merc.normalHitEffect);
            hitEffect.transform.SetParent(mercenary.transform);
            hitEffect.transform.localPosition = new Vector3(0f, 3f, 0f);
            hitEffect.transform.LookAt(new Vector3(0f, 1.5f, 0f));
            PlayLaserSound();
        }
    }

    /// <summary>
    /// Kept as its own method so Invoke can call it by name.
    /// </summary>
    private void PlayLaserSound() {
        AudioManager.instance.PlayMiscSound("laserAtk");
    }
}
