/*
 * Runs the mercenary slot machine. PlayMachine charges the cost for the chest type, opens the
 * panel, rebuilds a strip of sixty cards and flings the scroll left. Update then wraps cards that
 * drift too far so the strip seems endless, plays a tick when the nearest card changes, and once
 * the scroll slows down awards that card and shows its mercenary. ClosePanel resets the visuals
 * for the next spin.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SlotMachineScroll : MonoBehaviour 
{
	//---public---
	//-----slotmachinescroll-----
	public RectTransform panel;
	private Button[] bttn;
	public Button bttnPrefab;
	public RectTransform center;
	public Transform glowImage;
	public Image NekoHead;
	public Sprite[] NekoHeadImage;

	public GachaType gachaType;
	public Image cardImg;
	public Text cardText;

	public float[] distance;
	public float[] distReposition;

	private int bttnDistance;
	private int minButtonNum;
	private int bttnLength;

	private bool _isPlay;
	private bool _initalized;
	
	public GameObject slotMachinePanel;
	public Canvas mainUICanvas;
	public Canvas GemShopUI;
	public GameObject camera3D;

	public GameObject DropDownPanel;
	public int unlockMercID;
	private Player localPlayer;
	
	private bool isSpinning
	{
		// The check is also false before any spin starts, so the _isPlay flag is what keeps Update
		// from awarding a card early.
		get {
			// magical number represents minimum velocity for the machine to be considered stopped
			if(Math.Abs(GetComponent<ScrollRect>().velocity.x) < 10) return false;
			else return true;
		}
	}

	/// <summary>
	/// Moves the container back to x = -900 and destroys the previous cards before laying out new
	/// ones. Sixty cards are placed one card width apart, and each rolls its own rating.
	/// </summary>
	private void InitalizeButtonArray() {
		transform.GetChild(0).transform.localPosition = new Vector3 (-900, 0, 0);
		foreach(Transform oldBtn in transform.GetChild(0)) {
			Destroy(oldBtn.gameObject);
		}
		bttn = new Button[60];
		for(int i = 0; i < 60; i++) {
			bttn[i] = Instantiate(bttnPrefab);
			bttn[i].transform.SetParent(transform.GetChild(0));
			bttn[i].transform.localScale = Vector3.one;
			bttn[i].transform.localPosition = new Vector3(bttnPrefab.GetComponent<RectTransform>().rect.width * i, 0f, 0f);
			bttn[i].GetComponent<SlotMachineCard>().SetRandomGacha(gachaType);
		}
		_initalized = true;
	}

	private void SpawnButtonArray() {
		InitalizeButtonArray();
		bttnLength = bttn.Length;
		distance = new float[bttnLength];
		distReposition = new float[bttnLength];
		// The spacing between the first two cards, which equals the prefab width; with 150-wide
		// cards this gives 150.
		bttnDistance = (int)Math.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.x - bttn[0].GetComponent<RectTransform>().anchoredPosition.x);
	}

	private void Update() 
	{
		if (bttn == null || !_initalized)
			return;

		for(int i=0; i<bttn.Length; i++) {
			distReposition[i] = center.GetComponent<RectTransform>().position.x - bttn[i].GetComponent<RectTransform>().position.x;
			distance[i] = Math.Abs(distReposition[i]);
			
			// With 150-wide cards, a card more than 9000 units left of center jumps 9000 to the
			// right, and the next check mirrors this on the other side.
			if(distReposition[i] > bttn.Length * bttnPrefab.GetComponent<RectTransform>().rect.width) {
				float xpos = bttn[i].GetComponent<RectTransform>().anchoredPosition.x;
				float ypos = bttn[i].GetComponent<RectTransform>().anchoredPosition.y;
				bttn[i].GetComponent<RectTransform>().anchoredPosition = new Vector2 (xpos + (bttnLength*bttnDistance) , ypos); 
			}
			
			if(distReposition[i] < - bttn.Length * bttnPrefab.GetComponent<RectTransform>().rect.width) {
				float xpos = bttn[i].GetComponent<RectTransform>().anchoredPosition.x;
				float ypos = bttn[i].GetComponent<RectTransform>().anchoredPosition.y;
				bttn[i].GetComponent<RectTransform>().anchoredPosition = new Vector2 (xpos - (bttnLength*bttnDistance) , ypos); 
			}
		}
		
		// Plays the wheel tick whenever a different card becomes the nearest one to center.
		float minDistance = Mathf.Min(distance);
		for(int i=0; i<bttn.Length; i++) {
			if(minDistance == distance[i]) {
				if(i != minButtonNum) {
					AudioManager.instance.PlayMiscSound("slotMachineWheel");
				}
				minButtonNum = i;
			}	
		}
		
		// When the speed drops below the threshold during a spin, the code stops the scroll, moves
		// the glow onto the nearest card and awards it. WinThisGacha must run before the card
		// image and name lines because it sets unlockMercID.
		if(!isSpinning && _isPlay){
			GetComponent<ScrollRect>().velocity = new Vector2(0,0);
			var glowPosition = glowImage.position;
			glowPosition.x = bttn[minButtonNum].transform.position.x;
			glowImage.position = glowPosition;
			NekoHead.sprite = NekoHeadImage [0];
			bttn[minButtonNum].GetComponent<SlotMachineCard>().WinThisGacha();
			glowImage.GetComponent<Image>().enabled = true;
			DropDownPanel.GetComponent<Animator> ().Play ("DropDownCard");
			cardImg.sprite = localPlayer._newPlayer.unlockStates.mercDataList[unlockMercID].sprite[0];
			cardText.text = localPlayer._newPlayer.unlockStates.mercDataList[unlockMercID].mercenaryName;
			_isPlay = false;
		}
	}

	/// <summary>
	/// Parks the drop-down at y = 2500 and restores head sprite 1, undoing what the end of a spin
	/// changed.
	/// </summary>
	public void ClosePanel(){
		slotMachinePanel.SetActive (false);
		mainUICanvas.enabled = false;
		DropDownPanel.transform.localPosition = new Vector3 (0f, 2500f, 0f);
		glowImage.GetComponent<Image>().enabled = false;
		NekoHead.sprite = NekoHeadImage [1];
	}
	
	/// <summary>
	/// type 0 is free, 1 costs boss coins, 2 costs 100 gems; an unaffordable spin returns before
	/// the panel opens, and before it ends tutorial two (which would leave tutorial three no merc).
	/// </summary>
	public void PlayMachine(int type) {
		gachaType = (GachaType)type;
		// Diamond spins check and take 100 gems. Boss spins charge the price at the current count,
		// then step the count up to a limit of 6, so the label shows the next spin's price. Free
		// spins only record the time.
		if(localPlayer == null) localPlayer = FindObjectOfType<Player>();
		if(gachaType == GachaType.DiamondChest) {
			if(localPlayer._newPlayer.playerGems<100){
				return;
			}
			localPlayer._newPlayer.playerGems-=100;
			FindObjectOfType<GemShopUI>().currencyText[0].text = NumberFormatting.formatNumber(localPlayer._newPlayer.playerGems);
		}
		else if (gachaType == GachaType.BossChest) {
			GemShopUI shopObj = FindObjectOfType<GemShopUI>();
			if(localPlayer._newPlayer.PlayerCurrentBossCoin < shopObj.bossCoin[shopObj.slotMachineCount]){
				return;
			}
			localPlayer._newPlayer.PlayerCurrentBossCoin -= shopObj.bossCoin[shopObj.slotMachineCount];
			if(shopObj.slotMachineCount < 6) shopObj.slotMachineCount+=1;
			shopObj.currencyText[1].text = NumberFormatting.formatNumber(localPlayer._newPlayer.PlayerCurrentBossCoin);
			shopObj.bossGachaText.text = ""+shopObj.bossCoin[shopObj.slotMachineCount];
		}	
		else if(gachaType == GachaType.FreeChest) {
			localPlayer._newPlayer.lastTimeGacha = DateTime.Now;
		}
		if (!TutorialManager.isTutorialTwoEnded)  {
			EventManager.TriggerEvent ("TutorialTwoStep4");
		}
		slotMachinePanel.SetActive(true);
		mainUICanvas.enabled = true;
		SpawnButtonArray();
		// An integer draw from 10000 to 11999 units per second to the left; _isPlay is set
		// afterwards, so Update resolves only this spin.
		GetComponent<ScrollRect>().velocity = new Vector2(-UnityEngine.Random.Range(10000,12000),0);
		_isPlay = true;
	}
}
