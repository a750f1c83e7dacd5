/*
 * Loads an interstitial ad and pays rewards around it: the settings reward gives 5 gems guarded by
 * a static countdown flag, and the chest reward pays a randomly rolled prize that doubles when the
 * ad is shown. A new interstitial is requested on enable, after each close, and 30 seconds after a
 * failed load. Rewards are triggered through EventManager events subscribed in OnEnable, and they
 * change the Player on the same GameObject. RewardPlayer pays whatever randomReward holds when it
 * runs, which GenerateRandomReward sets.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;


public class UnityAds : MonoBehaviour {

	public GameObject dragonEggNorm, dragonEggAds, mechaEggNorm, mechaEggAds;

	bool isClickAds;
	/// <summary>
	/// Public and static, so the settings menu reads it to disable its ad button; it is set true
	/// here once a settings ad is shown.
	/// </summary>
	public static bool countDownTimer;

	InterstitialAd m_Interstitial;
	public RewardType randomReward;

	void OnEnable() {
		// Needs a Player component on this same GameObject, whose adsLimit coroutine runs on this
		// object.
		StartCoroutine(GetComponent<Player>().adsLimit());
		RequestInterstitial ();
		EventManager.StartListening ("GenerateAdsReward", GenerateRandomReward);
		EventManager.StartListening("SettingAdsReward", RewardSettingAds);
		EventManager.StartListening("ChestAdsReward", RewardChestAds);
		EventManager.StartListening("SkipAdsReward", RewardSkipAds);
	}
	void OnDisable() {
		EventManager.StopListening ("GenerateAdsReward", GenerateRandomReward);
		EventManager.StopListening("SettingAdsReward", RewardSettingAds);
		EventManager.StopListening("ChestAdsReward", RewardChestAds);
		EventManager.StopListening("SkipAdsReward", RewardSkipAds);
	}

	void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		// The ad it replaces is destroyed, so no old ad or its handlers are left behind.
		if (m_Interstitial != null) m_Interstitial.Destroy();
		m_Interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();

		// Register for ad events.
		m_Interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		m_Interstitial.OnAdClosed += HandleInterstitialClosed;
		// Load the interstitial with the request.
		m_Interstitial.LoadAd(request);
	}
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: "
			+ args.Message);
		// Asks again after a pause, not at once, so a device with no ad does not request in a loop.
		Invoke ("RequestInterstitial", 30f);
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
		// An interstitial can be shown only once, so a new one is loaded as soon as it closes.
		RequestInterstitial ();
	}
		
	void RewardSettingAds() {
		// Only while the flag is clear: it shows the ad, sets the flag, grants 5 gems, stamps
		// lastWatchAds with the current time, then refreshes the settings button.
		if (countDownTimer == false) {
			m_Interstitial.Show ();
			countDownTimer = true;
			Player getPlayer = GetComponent<Player> ();
			getPlayer._newPlayer.playerGems += 5;
			getPlayer._newPlayer.lastWatchAds = DateTime.Now;
			EventManager.TriggerEvent ("UpdateAdsSetting");
		}
	}

	void RewardChestAds() {
		ShowRewardedAd ();
	}

	void RewardSkipAds() {
		// Skipping the ad pays the normal single reward.
		RewardPlayer (true);
	}

	public void ShowRewardedAd()
	{
		// A loaded ad pays the doubled ad reward and then shows; otherwise the normal reward is
		// still paid and an error window is raised.
		if (m_Interstitial.IsLoaded())
		{
			RewardPlayer (false);
			m_Interstitial.Show ();
			EventManager.TriggerEvent ("CloseAdsWindow");
		}
		else
		{
			RewardPlayer (true);
			EventManager.TriggerEvent ("ErrorAdsWindow");
		}
	}

	void GenerateRandomReward() {
		// Picks evenly among all RewardType values, because the int overload of Random.Range
		// excludes its upper bound, so with N values the result runs from 0 to N-1.
		randomReward = (RewardType)UnityEngine.Random.Range (0, Enum.GetValues (typeof(RewardType)).Length);
		Debug.Log ("Random Reward rolled: " + randomReward.ToString());
	}

	public void RewardPlayer(bool normal) {

		Player getPlayer = GetComponent<Player> ();

		// true is the plain payout; false is the ad payout, which doubles amounts, sets the
		// ad-specific flags, clears cooldowns fully and activates the ad egg object.
		if (normal == true) {
			switch (randomReward) {
			case RewardType.BossCoin:
				// The upper bound is excluded, so this gives 3 to 5 boss coins, or 6, 8 or 10 with
				// the ad.
				getPlayer._newPlayer.addBossCoin (UnityEngine.Random.Range (3, 6));
				break;
			case RewardType.Gold:
				// Gold is five times the _monsterGold of the first Monster found, so 200 gives
				// 1000, or 2000 with the ad.
				getPlayer._newPlayer.addGold ((FindObjectOfType<Monster> ()._monsterGold * 5));
				break;
			case RewardType.Gem:
				// 1 to 3 gems here, or 2, 4 or 6 with the ad.
				getPlayer._newPlayer.playerGems += UnityEngine.Random.Range (1, 4);
				break;
			case RewardType.ExplosiveTap:
				getPlayer._newPlayer.isExplosiveTap = true;
				break;
			case RewardType.CriticalBoost:
				getPlayer._newPlayer.isRewardCrit = true;
				break;
			case RewardType.TimeTravel:
				// Each skill's current cooldown drops by 30 and is clamped at 0, so 45 becomes 15
				// and 20 becomes 0.
				for (int i = 0; i < getPlayer._playerSkills.Length; i++) {
					getPlayer._playerSkills [i].skillCurrentCoolDown -= 30;
					if (getPlayer._playerSkills [i].skillCurrentCoolDown < 0) {
						getPlayer._playerSkills [i].skillCurrentCoolDown = 0;
					}
				}
				break;
			case RewardType.DragonEgg:
				dragonEggNorm.SetActive (true);
				break;
			case RewardType.MechaEgg:
				mechaEggNorm.SetActive (true);
				break;
			}
		} else {
			switch (randomReward) {
			case RewardType.BossCoin:
				getPlayer._newPlayer.addBossCoin (UnityEngine.Random.Range (3, 6) * 2);
				break;
			case RewardType.Gold:
				getPlayer._newPlayer.addGold ((FindObjectOfType<Monster> ()._monsterGold * 5) * 2);
				break;
			case RewardType.Gem:
				getPlayer._newPlayer.playerGems += UnityEngine.Random.Range (1, 4) * 2;
				break;
			case RewardType.ExplosiveTap:
				getPlayer._newPlayer.isExplosiveTapAds = true;
				break;
			case RewardType.CriticalBoost:
				getPlayer._newPlayer.isRewardAdsCrit = true;
				break;
			case RewardType.TimeTravel:
				for (int i = 0; i < getPlayer._playerSkills.Length; i++) {
					// The ad version resets every cooldown straight to 0.
					getPlayer._playerSkills [i].skillCurrentCoolDown = 0;
				}
				break;
			case RewardType.DragonEgg:
				dragonEggAds.SetActive (true);
				break;
			case RewardType.MechaEgg:
				mechaEggAds.SetActive (true);
				break;
			}
		}
	}
}
