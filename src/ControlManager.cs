/*
 * Waits until a GameManager exists and its GameStart flag is set, then polls touches every frame
 * and raises the static OnTap event for touches that begin away from UI elements, pausing 0.01
 * seconds after each tap.
 */
using UnityEngine;
using System.Collections;

public class ControlManager : MonoBehaviour {
	public delegate void ClickAction();
	public static event ClickAction OnTap;

	public bool canTap = true;

	void OnEnable() {
		StartCoroutine (DelayCheck());
	}

	IEnumerator DelayCheck() {
		yield return new WaitUntil(() => GameObject.FindObjectOfType<GameManager>() != null && GameManager.instance.GameStart);
		StartCoroutine (Touch ());
	}

	IEnumerator Touch() {
		while (true) {
			yield return null;
			if (canTap) {
				int touchLimit = Input.touchCount;
				// Touches past the second are ignored, and both can raise OnTap in one frame,
				// since canTap is only checked before the loop.
				if (touchLimit > 2) {
					touchLimit = 2;
				}
				for (int i = 0; i < touchLimit; i++) {

					if (Input.GetTouch (i).phase == TouchPhase.Began && !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch (i).fingerId)) {
						canTap = false;
						OnTap();
					}
				}
			} else {
				yield return new WaitForSeconds (0.01f);
				canTap = true;
			}
		}
	}
}
