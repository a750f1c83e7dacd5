/*
 * Cycles a 3D preview of mercenary models under spawnPosition, swapping in the next model every 3
 * seconds, and keeps the free-draw button and labels in step with a 4-hour cooldown since the
 * player's last draw. SpawnMercPreview picks one of three cycle coroutines and keeps it in
 * preview, so a new choice replaces the old one. OnEnable starts the cycle over all mercenaries
 * and the cooldown loop. previewWeapon is a separate click handler that moves a highlight from the
 * previously selected slot to the clicked one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MercGachaPreview : MonoBehaviour {
	private MercenaryManager mercenaryManager;

	public Transform spawnPosition;
	public Button freeGachaButton;
	public Text freeGachaCountText;
	public Text availableText;
    public GameObject gameObj;
    public GameObject lastGameObj;

	private GameObject merc;
	/// <summary>
	/// The running preview cycle. Only it is stopped when another starts, so the free-draw
	/// countdown (UpdateFreeGacha) keeps running.
	/// </summary>
	private Coroutine preview;

	public void SpawnMercPreview(int type)
	{
		// Looked up on first use and kept. The cycles read its arrays each time they advance, so
		// it must exist before a cycle starts.
		if(mercenaryManager == null)
			mercenaryManager = GameObject.FindObjectOfType<MercenaryManager>();

		// 0 cycles free-chest mercenaries, 1 cycles boss-chest then free-chest ones, and 2 cycles
		// all mercenaries. Any other value leaves the running cycle as it is.
		if(type == 0)
		{
			if(preview != null) StopCoroutine(preview);
			preview = StartCoroutine(mercPreviewFreeChestTime());
		}
		else if(type == 1)
		{
			if(preview != null) StopCoroutine(preview);
			preview = StartCoroutine(mercPreviewBossChestTime());
		}
		else if(type == 2)
		{
			if(preview != null) StopCoroutine(preview);
			preview = StartCoroutine(mercPreviewDiamondChestTime());
		}
	}

	IEnumerator mercPreviewFreeChestTime()
	{
		while(true)
		{
			for(int i = 0; i < mercenaryManager.FreeChestMercs.Length; i++)
			{
				if(i == mercenaryManager.FreeChestMercs.Length)
				{
					i = 0;
				}

				// Removes the previous model so one preview shows at a time.
				if(spawnPosition.childCount > 0)
					Destroy(spawnPosition.GetChild(0).gameObject);

				merc = Instantiate(mercenaryManager.FreeChestMercs[i].visual1);
				// SetParent keeps the world transform, so the local scale, position and rotation
				// are reset to place the model exactly at the spawn point with the parent's scale.
				merc.transform.SetParent(spawnPosition);
				merc.transform.localScale = Vector3.one;
				merc.transform.localPosition = Vector3.zero;
				merc.transform.localEulerAngles = Vector3.zero;

				
				yield return new WaitForSeconds(3f);
			}
		}
	}

	IEnumerator mercPreviewBossChestTime()
	{
		while(true)
		{
			// One pass shows every boss-chest mercenary, then every free-chest one, both with
			// visual2, before the outer loop starts over.
			for(int i = 0; i < mercenaryManager.BossChestMercs.Length; i++)
			{
				if(spawnPosition.childCount > 0)
					Destroy(spawnPosition.GetChild(0).gameObject);

				merc = Instantiate(mercenaryManager.BossChestMercs[i].visual2);
				merc.transform.SetParent(spawnPosition);
				merc.transform.localScale = Vector3.one;
				merc.transform.localPosition = Vector3.zero;
				merc.transform.localEulerAngles = Vector3.zero;

				
				yield return new WaitForSeconds(3f);
			}

			for(int i = 0; i < mercenaryManager.FreeChestMercs.Length; i++)
			{
				if(spawnPosition.childCount > 0)
					Destroy(spawnPosition.GetChild(0).gameObject);

				merc = Instantiate(mercenaryManager.FreeChestMercs[i].visual2);
				merc.transform.SetParent(spawnPosition);
				merc.transform.localScale = Vector3.one;
				merc.transform.localPosition = Vector3.zero;
				merc.transform.localEulerAngles = Vector3.zero;

				
				yield return new WaitForSeconds(3f);
			}
		}
	}

	IEnumerator mercPreviewDiamondChestTime()
	{
		while(true)
		{
			for(int i = 0; i < mercenaryManager.allMercenaries.Length; i++)
			{
				if(i == mercenaryManager.allMercenaries.Length)
				{
					i = 0;
				}

				if(spawnPosition.childCount > 0)
					Destroy(spawnPosition.GetChild(0).gameObject);

				merc = Instantiate(mercenaryManager.allMercenaries[i].visual3);
				merc.transform.SetParent(spawnPosition);
				merc.transform.localScale = Vector3.one;
				merc.transform.localPosition = Vector3.zero;
				merc.transform.localEulerAngles = Vector3.zero;

				
				yield return new WaitForSeconds(3f);
			}
		}
	}

	IEnumerator UpdateFreeGacha()
	{
		yield return new WaitUntil(() => FindObjectOfType<Player>() != null);
		PlayerDefault player = FindObjectOfType<Player>()._newPlayer;

		while(true)
		{
			// Checked every frame against local time. For example, 1.3 hours after the last draw
			// the label reads 4 - 1.3 = 2.7, printed with F0 as "3hrs left".
			if((System.DateTime.Now - player.lastTimeGacha).TotalHours >= 4)
			{
				// This toggles the Button component rather than the GameObject, so the button
				// stays visible while it is disabled.
				freeGachaButton.enabled = true;
				availableText.text = "Available";
				availableText.color = Color.green;
				freeGachaCountText.text = "free";
			}
			else
			{
				freeGachaButton.enabled = false;
				availableText.text = "Not Available";
				availableText.color = Color.red;
				freeGachaCountText.text = (4 - (System.DateTime.Now - player.lastTimeGacha).TotalHours).ToString("F0") + "hrs left";
			}

			yield return null;

		}
	}

    public void previewWeapon()
    {
        // Keeps the old selection so its highlight can be turned off below.
        if (gameObj != null)
        {
            lastGameObj = gameObj;
        }

        // Takes the parent of the clicked UI element as the selected slot. Its first child's Image
        // acts as the highlight. A touch is checked by its finger id, the mouse by -1.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
        {
            gameObj = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.parent.gameObject;
        }

        // If the pointer was not over UI, gameObj keeps its last value and stays highlighted,
        // because the check below skips it when it equals lastGameObj.
        gameObj.transform.GetChild(0).GetComponent<Image>().enabled = true;

        if (lastGameObj != null && lastGameObj != gameObj)
        {
            lastGameObj.transform.GetChild(0).GetComponent<Image>().enabled = false;
        }
    }

    void OnEnable () {
		SpawnMercPreview(2);

		StartCoroutine(UpdateFreeGacha());
	}

	void OnDisable ()
	{
		StopCoroutine(UpdateFreeGacha());
	}

}
