/*
 * Destroys its GameObject `lifetime` seconds after each time the component is enabled.
 */
using UnityEngine;
using System.Collections;

public class DestroyAfterTime : MonoBehaviour
{
	public float lifetime;

	private void OnEnable()
	{
		StartCoroutine(DestroyMe());
	}

	private IEnumerator DestroyMe()
	{
		// WaitForSeconds uses scaled time, so Time.timeScale stretches or pauses this delay.
		yield return new WaitForSeconds(lifetime);
		Destroy(gameObject);
	}
}
