/*
 * Tracks which slot in a UI list is selected, highlighting it and clearing the highlight of the
 * slot before it, spawns a fresh copy of a chosen prefab under one anchor, and fills a purchase
 * popup from the selected slot's children. previewWeapon is what sets gameObj, and purchase later
 * reads that slot's children by fixed index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectedButton : MonoBehaviour {

	public GameObject gameObj;
	public GameObject lastGameObj;
	public Transform spawnPosition;
	public GameObject PopOutWindow;

	public Text[] updateText;

	public void previewWeapon() {
		
		if (gameObj != null) {
			lastGameObj = gameObj;
		}
		if (EventSystem.current.IsPointerOverGameObject (Input.touchCount > 0 ? Input.GetTouch (0).fingerId : -1)) {
			// The selection changes only when the pointer (a touch by its finger id, the mouse by
			// -1) is over UI, and then it is the parent of the clicked element.
			gameObj = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;
		}
		// Child 0 of a slot carries its highlight Image; the previous slot's highlight is switched
		// off only when the selection actually moved to another slot.
		gameObj.transform.GetChild(0).GetComponent<Image>().enabled = true;
		if (lastGameObj != null && lastGameObj != gameObj) {
			lastGameObj.transform.GetChild(0).GetComponent<Image>().enabled = false;
		}
	}

	public void SpawnSword(GameObject obj) {

		// With one child the old copy is destroyed; with two, the second is destroyed and the
		// first is toggled off and on, which reruns its OnDisable and OnEnable. Destroy takes
		// effect at the end of the frame, after the new instance is added.
		if (spawnPosition.childCount > 0 && spawnPosition.childCount <= 1) {
			Destroy (spawnPosition.GetChild (0).gameObject);
		} else if (spawnPosition.childCount > 0 && spawnPosition.childCount <= 2){
			Destroy (spawnPosition.GetChild (1).gameObject);
			spawnPosition.GetChild(0).gameObject.SetActive(false);
			spawnPosition.GetChild(0).gameObject.SetActive(true);
		}
		GameObject instanceObj = Instantiate (obj);
		instanceObj.transform.SetParent (spawnPosition);
		// SetParent keeps the world transform by default, so local position, rotation and scale
		// are reset to sit exactly at the anchor.
		ResetPosition (instanceObj);
	}

	void ResetPosition(GameObject obj) {
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localEulerAngles = Vector3.zero;
		obj.transform.localScale = Vector3.one;
	}
	public void OpenPurchasePanel() {
		// Delayed by a hundredth of a second through Invoke, so purchase runs later rather than
		// inside the click.
		Invoke ("purchase", 0.01f);
	}
	void purchase() {
		PopOutWindow.SetActive (true);
		// Child 5 of the selected slot supplies the first text, and the Text nested under child 3
		// supplies the second.
		updateText [0].text = gameObj.transform.GetChild (5).GetComponent<Text> ().text;
		updateText [1].text = gameObj.transform.GetChild(3).GetComponentInChildren<Text>().text;
	}
	public void setIconEnabled(bool set) {
		updateText [1].GetComponentInChildren<Image> ().enabled = set;
	}
	public void ClosePurchasePanel() {
		PopOutWindow.SetActive (false);
	}
}
