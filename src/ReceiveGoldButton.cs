/*
 * Button for collecting idle gold. Events show or hide its Image, and pressing it plays the gold
 * animation and raises ReceiveGold.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReceiveGoldButton : MonoBehaviour {
	public Text afkGold;

	void OnEnable ()
	{
		transform.SetAsFirstSibling();

		EventManager.StartListening("EnableGoldButton", EnableSprite);
		EventManager.StartListening("DisableGoldButton", DisableSprite);
	}

	void OnDisable ()
	{
		EventManager.StopListening("EnableGoldButton", EnableSprite);
		EventManager.StopListening("DisableGoldButton", DisableSprite);
	}

	public void ButtonPressed()
	{
		afkGold.GetComponent<Animator>().Play("AFKGoldAnimation");
		EventManager.TriggerEvent("ReceiveGold");
	}

	void EnableSprite()
	{
		// Deactivating and reactivating reruns OnDisable and OnEnable, which moves the button back
		// to first sibling and re-registers its listeners.
		gameObject.SetActive(false);
		gameObject.SetActive(true);
		GetComponent<Image>().enabled = true;
	}

	void DisableSprite()
	{
		GetComponent<Image>().enabled = false;
	}
}
