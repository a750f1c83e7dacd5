/*
 * Previews an attack while enabled. After 0.1 seconds it finds the armor animator if it is unset,
 * then every 3 seconds triggers Tap on both animators and counts a 0.3-second timer down to them.
 * Disabling stops every coroutine.
 */
using UnityEngine;
using System.Collections;
public class Preview3DAnimation : MonoBehaviour {

	public Animator armorAnimator;
	void OnEnable()
	{
		StartCoroutine (Attack ());

	}

	void OnDisable()
	{
		StopAllCoroutines ();
	}
	IEnumerator Attack()
	{
		yield return new WaitForSeconds (0.1f);
		if (armorAnimator == null)
		{
			armorAnimator = transform.parent.parent.GetChild (1).GetComponent<Animator> ();

		}
		
		while (true)
		{
			yield return new WaitForSeconds (3);
			GetComponent<Animator>().SetTrigger("Tap");
			armorAnimator.SetTrigger("Tap");
			timer = 0.3f;
			StartCoroutine(AttackAnimation());
		}
	}

	IEnumerator AttackAnimation()
	{
		while(timer > 0)
		{

			yield return null;
			timer -= Time.deltaTime;
			GetComponent<Animator>().SetFloat("timer", timer);
			armorAnimator.SetFloat("timer", timer);
		}
	}

	private float timer;
}
