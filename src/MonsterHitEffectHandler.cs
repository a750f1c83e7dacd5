/*
 * Plays hit effects in turn from the children of skillEffectHandler, collected once in Awake; each
 * call restarts the next child and wraps back to the first after the last.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterHitEffectHandler : MonoBehaviour
{
    public Transform skillEffectHandler;

    List<Transform> effects;

    int counter = 0;
    private void Awake()
    {
        effects = new List<Transform>();
        foreach (Transform skillEffect in skillEffectHandler)
        {
            effects.Add(skillEffect);
        }

    }

    public void ActivateHitEffect()
    {
        if (counter > skillEffectHandler.childCount-1)
        {
            counter = 0;
        }
        // Switching it off first restarts an effect that is still playing.
        effects[counter].gameObject.SetActive(false);
        effects[counter].gameObject.SetActive(true);
       
        counter++;
    }
}
