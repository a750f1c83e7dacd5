/*
 * Toggles a UI image on named events and raises Reborn when Reborn is called.
 */
using UnityEngine;

public class RebornScript : MonoBehaviour {

	void OnEnable()
	{
		// Moves to the first sibling, drawn behind the rest of its parent's children.
		transform.SetAsFirstSibling ();
		EventManager.StartListening ("EnableRebornButton", EnableSprite);
		EventManager.StartListening ("DisableRebornButton", DisableSprite);
	}
	void OnDisable()
	{
		EventManager.StopListening ("EnableRebornButton", EnableSprite);
		EventManager.StopListening ("DisableRebornButton", DisableSprite);
	}

	public void Reborn()
	{
		EventManager.TriggerEvent ("Reborn");
	}


	private void EnableSprite()
	{
		// Toggling active runs OnDisable and OnEnable, re-registering listeners and re-sorting the
		// sibling order.
		gameObject.SetActive (false);
		gameObject.SetActive (true);
		GetComponent<UnityEngine.UI.Image>().enabled = true;
	}

	private void DisableSprite()
	{
		GetComponent<UnityEngine.UI.Image>().enabled = false;
	}

}
