/*
 * Drives one hero: it builds the hero's state with its equipment unlocks, wires up the scene's UI
 * handlers and six skills, and handles taps, level-ups, skill casts, merc spawning and equipping.
 * In multiplayer, Photon's serialize callback streams the equipped item indexes, merc slots and
 * levels, damage dealt and the master flag from the owner to the other copies, which re-equip and
 * respawn to match. Initialisation and skill casts travel as RPCs. State is saved to and loaded
 * from PlayerData.dat through PlayerDefault, with each skill saving separately, and Reborn resets
 * progress by saving and then reloading.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class Player : Photon.MonoBehaviour, ISaveable {
	
	public PlayerDefault _newPlayer;
	public bool isLocal;
	public GameObject playerVisual;
	public int playerID;

	public Transform weaponSocket;
	public EquipmentData currentWeapon;
	public EquipmentData currentArmor;

	public MercenaryData[] mercenaryData = new MercenaryData[2] ;

	public  Transform[] mercenarySpawnPoint = new Transform[2] ;

	public EquipmentHandler weaponGUIHandler;
	public EquipmentHandler armorGUIHandler;
	public GameObject ShopUICanvas;
	public GameObject InventoryUICanvas;

	private Monster _localMonster;
	public PlayerSkills[] _playerSkills;
	public Cataclysm cataclysm;
	public DragonBlood dragonBlood;
	public MidasBlessing midasBlessing;
	public SevenSlash sevenSlash;
	public GateOfJustice gateOfJustice;
	public FinalCyclone finalCyclone;

	public SkillButtonHandler[] playerSkillsHandler;

	private Monster localMonster
	{
		get{
			if(_localMonster == null)
			{
				_localMonster = FindObjectOfType<Monster>();

			}
			return _localMonster;
		}
	}

	private bool initalized;

	public bool canTap;
	public bool isMaster;
	public bool isSkillRefresh;
	public int randomBiome;


	//multiplayer
	private bool equipSynced = false;

	/// <summary>
	/// Only single player initialises here, as the local player with ID 0.
	/// </summary>
	void Start () {
		if(GameManager.instance._gameState == GameState.SINGLEPLAYER){
			InitalizePlayer(true, 0);
		}

		QualityLevel.instance.ChangeQualitySetting();

	}


	private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		// The writer sends eight values and the reader takes them back in the same order: weapon
		// index, armour index, the merc 1 and merc 2 IDs, damage dealt, the master flag, then the
		// two merc levels. An empty slot, marked -1, sends a level of 0. Any change must be made
		// on both sides.
		if(stream.isWriting)
		{
			//send the stat
			stream.SendNext(_newPlayer.currentWeaponID);
			stream.SendNext(_newPlayer.currentArmorID);
			stream.SendNext(_newPlayer.merc1);
			stream.SendNext(_newPlayer.merc2);
			stream.SendNext(_newPlayer.tempTotalDamageDealt);


			stream.SendNext(isMaster);
			if(_newPlayer.merc1 != -1){
				stream.SendNext(_newPlayer.unlockStates.mercUnlock[_newPlayer.merc1].mercLevel);
			}
			else{
				stream.SendNext(0);
			}
			if(_newPlayer.merc2 != -1){
				stream.SendNext(_newPlayer.unlockStates.mercUnlock[_newPlayer.merc2].mercLevel);
			}
			else{
				stream.SendNext(0);
			}


		}else
		{
			// A copy with no player state, or with no weapon index yet, asks for initialisation
			// and skips this update until Init has run.
			if(_newPlayer == null)
				InitalizePlayer(false, 1);

			if(_newPlayer.currentWeaponID < 0){
					InitalizePlayer(false, 1);
			}
			if(!initalized){
				return;
			}

			int weaponSync = (int)stream.ReceiveNext();
			// An index is applied only when it differs from the current one and lies inside the
			// sorted array, so -1 or an unknown index leaves the equipment unchanged. Example:
			// index 2 with three weapons equips sortedIDWeaponArray[2].
			if(weaponSync != _newPlayer.currentWeaponID
			   && weaponSync >= 0 && weaponSync < _newPlayer.unlockStates.sortedIDWeaponArray.Length){
				EquipmentData weapon = _newPlayer.unlockStates.sortedIDWeaponArray[weaponSync];
				TryEquipItem(weapon);
			}
			int armorSync = (int)stream.ReceiveNext();
			if(armorSync != _newPlayer.currentArmorID
			   && armorSync >= 0 && armorSync < _newPlayer.unlockStates.sortedIDArmorArray.Length){
				EquipmentData armor = _newPlayer.unlockStates.sortedIDArmorArray[armorSync];
				TryEquipItem(armor);

			}
			//set merc

			int merc1sync = (int)stream.ReceiveNext();
			int merc2sync = (int)stream.ReceiveNext();

			_newPlayer.tempTotalDamageDealt = (double)stream.ReceiveNext();

			isMaster = (bool)stream.ReceiveNext();

			int merc1level = (int)stream.ReceiveNext();
			int merc2level = (int)stream.ReceiveNext();

			// A merc ID outside the manager's list, such as -1 for an empty slot, removes the merc
			// at that spawn point instead.
			if(merc1sync >= 0 && merc1sync < MercenaryManager.instance.allMercenaries.Length){
				SpawnMerc(MercenaryManager.instance.allMercenaries[merc1sync], merc1sync,merc1level);
			}else{
				mercenarySpawnPoint[0].GetComponent<Mercenary>().DestoryMerc();
			}
			if(merc2sync >= 0 && merc2sync < MercenaryManager.instance.allMercenaries.Length){
				SpawnMerc(MercenaryManager.instance.allMercenaries[merc2sync], merc2sync,merc2level);
			}else{
				mercenarySpawnPoint[1].GetComponent<Mercenary>().DestoryMerc();
			}
		}
	}

	public void InitalizePlayer(bool local, int id)
	{
		// The owning client sends Init to all clients as a buffered RPC, so every copy, including
		// those on clients that join later, builds the same player; other copies send nothing.
		// Single player calls Init directly.
		if(GameManager.instance._gameState == GameState.MULTIPLAYER){
			//call the init
			if(this.GetComponent<PhotonView>().isMine){
				this.GetComponent<PhotonView>().RPC("Init", PhotonTargets.AllBuffered, local , id);

			}
		}else if(GameManager.instance._gameState == GameState.SINGLEPLAYER){
			Init(local, id);
		}
	}

	[PunRPC]
	private void Init(bool local, int id)
	{
		cataclysm = new Cataclysm();
		dragonBlood = new DragonBlood();
		midasBlessing = new MidasBlessing();
		sevenSlash = new SevenSlash();
		gateOfJustice = new GateOfJustice();
		finalCyclone = new FinalCyclone();
		
		// The array position is the skill index used by CastSkill, ActivateSkill and
		// InitalizeSkill, so reordering changes which button fires which skill.
		_playerSkills = new PlayerSkills[6];
		_playerSkills[0] = cataclysm;
		_playerSkills[1] = sevenSlash;
		_playerSkills[2] = gateOfJustice;
		_playerSkills[3] = dragonBlood;
		_playerSkills[4] = finalCyclone;
		_playerSkills[5] = midasBlessing;

		this.isLocal = local;
		this.playerID = id;
		InitalizePlayer();
		// Set last, so the serialize reader ignores updates until the player exists.
		initalized = true;
	}

	private void InitalizePlayer()
	{
		_newPlayer = new PlayerDefault(
			mercenaryData[0], mercenarySpawnPoint[0],
			mercenaryData[1] , mercenarySpawnPoint[1],
			currentWeapon, weaponSocket,
			currentArmor, transform);
		

		// Armour comes first here because the EquipmentUnlock constructor takes armour before
		// weapons.
		_newPlayer.unlockStates = new EquipmentUnlock(Resources.LoadAll<EquipmentData>("AssetData/ArmorData/"), 
		                                              Resources.LoadAll<EquipmentData>("AssetData/WeaponData/"),
		                                              MercenaryManager.instance.allMercenaries);

		_newPlayer.UpdateUnlocks();

		// The GUI step fills playerSkillsHandler, which InitalizePlayerSkills passes to each
		// skill, so this order must stay.
		InitalizePlayerGUI();
		InitalizePlayerSkills();

		// The first login time is stamped only while the flag is unset; the flag is then set, so
		// later calls keep the stamp.
		if(!_newPlayer.firstTimeLogin)
		{
			_newPlayer._playerFirstTimeLogin = DateTime.Now;
		}
		_newPlayer.firstTimeLogin = true;
	}

	private void InitalizePlayerGUI(){
		EquipmentHandler[] equipmentHandlers = FindObjectsOfType<EquipmentHandler>();
		foreach(EquipmentHandler handlers in equipmentHandlers)
		{
			if(handlers.gameObject.name == "WeaponPanelList")
			{
				weaponGUIHandler = handlers;
				weaponGUIHandler.transform.parent.gameObject.SetActive(false);
				
			}
			if(handlers.gameObject.name == "ArmorPanelList")
			{
				armorGUIHandler = handlers;
			}
		}

		// Handlers are matched by GameObject name: SkillActivateHandler fills slot 0 and List
		// fills slot 1, so playerSkillsHandler must already hold two entries.
		SkillButtonHandler[] skillHandlers = FindObjectsOfType<SkillButtonHandler>();
		foreach(SkillButtonHandler handler in skillHandlers)
		{
			if(handler.name == "List")
			{
				playerSkillsHandler[1] = handler;
			}
			else if(handler.name == "SkillActivateHandler"){

				playerSkillsHandler[0] = handler;
			}
		}
		Player player = null;
		// In multiplayer the active skill buttons are bound to the hero this client owns, even
		// when a remote copy runs this code; in single player they bind to this hero. If no owned
		// hero is found, null is passed.
		foreach(Player p in FindObjectsOfType<Player>()){
			if(GameManager.instance._gameState == GameState.MULTIPLAYER && p.photonView.isMine)
			{
				player = p;
			}
		}

		playerSkillsHandler[0].InitializeSkillActiveButtons(GameManager.instance._gameState == GameState.SINGLEPLAYER? this: player);
		playerSkillsHandler[1].InitalizeSkillUIElements(this);

		if(GameManager.instance._gameState == GameState.SINGLEPLAYER){
			weaponGUIHandler.InitalizeEquipmentButtons(_newPlayer.unlockStates.sortedIDWeaponArray , this);
			armorGUIHandler.InitalizeEquipmentButtons(_newPlayer.unlockStates.sortedIDArmorArray , this);

		}

		FindObjectOfType<PlayerSkillsManager>().InitializePlayerSkillGUI(this);

		LevelTextHandler[] levelTexts = FindObjectsOfType<LevelTextHandler>();
		foreach(LevelTextHandler handle in levelTexts)
		{
			StartCoroutine(handle.UpdateLevelText());
		}
		

	}

	private void InitalizePlayerSkills(){
		
		if(_playerSkills.Length > 0)
		{
			for(int i = 0; i < _playerSkills.Length; i++)
			{
				_playerSkills[i].InitalizeSkill(playerSkillsHandler, i);
				_playerSkills[i].InitalizeToPlayer(localMonster, this);
			}
		}

	}
	/// <summary>
	/// The caster runs the skill with rpcCalled false. In multiplayer the other clients also get an
	/// RPC with rpcCalled true, so they play the skill without starting its cooldown.
	/// </summary>
	public void CastSkill(int skillIndex){
		//cooldown reimplemented

		if(GameManager.instance._gameState == GameState.SINGLEPLAYER)
		{
			ActivateSkill(false, skillIndex);
			
		}
		else{
			
			ActivateSkill(false, skillIndex);
			this.GetComponent<PhotonView>().RPC("ActivateSkill", 
			                                    PhotonTargets.Others, 
			                                    true,
			                                    skillIndex);
			
		}
	}

	[PunRPC]
	public virtual void ActivateSkill(bool rpcCalled, int skillIndex)
	{
		// Casts are dropped during the two-second pause after any cast, and an index outside the
		// six skills is ignored.
		if(isSkillRefresh){
			return;
		}
		if(skillIndex < 0 || skillIndex >= _playerSkills.Length){
			return;
		}
		PlayerSkills skill = _playerSkills[skillIndex];
		if(skill._localMonster == null){
			skill._localMonster = FindObjectOfType<Monster>();
		}
		StartCoroutine(skill.ActivateSkill(rpcCalled));	
		// Only the caster starts the skill's own cooldown and the shared two-second button pause.
		if(!rpcCalled)
		{
			StartCoroutine(skill.CoolDownTimer(false));
			StartCoroutine(CoolDownAfterCastSkill(2.0f));
		}
	}
	/// <summary>
	/// Disables every skill button for waitime seconds, then enables again the unlocked ones that
	/// are not cooling down.
	/// </summary>
	public IEnumerator CoolDownAfterCastSkill(float waitime){
		isSkillRefresh = true;
		PlayerSkills[] skills = _playerSkills;
		foreach(PlayerSkills skill in skills)
		{
			skill._skillButton._button.interactable = false;
		}
		yield return new WaitForSeconds(waitime);

		foreach(PlayerSkills skill in skills)
		{
			skill._skillButton._button.interactable = skill.skillUnlocked && !skill.skillActivated;
		}

		isSkillRefresh = false;

	}

	/// <summary>
	/// Waits one frame, then stores the item's position in the sorted weapon or armour array as the
	/// current ID, which is the index that OnPhotonSerializeView sends. In multiplayer it then sets
	/// equipSynced, and no method here sets it back to false, so every later TryEquipItem call
	/// returns at once.
	/// </summary>
	public IEnumerator CheckWeapon(EquipmentData data){
		yield return null;

		for(int index = 0; index < _newPlayer.unlockStates.sortedIDWeaponArray.Length;index++){
			if(_newPlayer.unlockStates.sortedIDWeaponArray[index] == data){
				_newPlayer.currentWeaponID = index;
			}
		}

		for(int index = 0; index < _newPlayer.unlockStates.sortedIDArmorArray.Length;index++){
			if(_newPlayer.unlockStates.sortedIDArmorArray[index] == data){
				_newPlayer.currentArmorID = index;
			}
		}

		if(GameManager.instance._gameState == GameState.MULTIPLAYER)
		{
			equipSynced = true;
		}
	}



	[PunRPC]
	void SetToTrue()
	{
		equipSynced = true;
	}

	/// <summary>
	/// Equips by unlock state: an unlocked weapon goes to the weapon socket and an unlocked armour
	/// goes onto this transform; in multiplayer every listed item passes the check. The ID update
	/// runs a frame later through CheckWeapon. Both animators get Idle, so the armour visual and
	/// the hero start the same animation.
	/// </summary>
	public void TryEquipItem(EquipmentData data){
		if(equipSynced)
			return;

		StartCoroutine(CheckWeapon(data));

		if(_newPlayer.unlockStates.isWeaponUnlocked(data))
		{
			currentWeapon = data;
			_newPlayer.EquipWeapon(currentWeapon, weaponSocket);
		
		}
		if(_newPlayer.unlockStates.isArmorUnlocked(data))
		{
			currentArmor = data;
			_newPlayer.EquipArmor(currentArmor, this.transform);
			
			Animator eqAnimator = _newPlayer._playerArmor.visualEquipment.GetComponent<Animator>();
			Animator playerAnimator = playerVisual.GetComponent<Animator>();
			if(eqAnimator != null && playerAnimator != null){
				eqAnimator.SetTrigger("Idle");
				playerAnimator.SetTrigger("Idle");
			}
		}
	}

	//ads limiter
	public IEnumerator adsLimit()
	{
		// Polls every frame without end. A MinValue time means no ad was watched, and nothing
		// changes. Otherwise the countdown stays on until an hour has passed: 30 minutes gives 0.5
		// hours and keeps it on. The event fires on every frame either way.
		while(true)
		{
			if(_newPlayer.lastWatchAds != DateTime.MinValue){
				if((DateTime.Now - _newPlayer.lastWatchAds).TotalHours >= 1){
					UnityAds.countDownTimer = false;
					EventManager.TriggerEvent("UpdateAdsSetting");
				}
				else{
					UnityAds.countDownTimer = true;
					EventManager.TriggerEvent("UpdateAdsSetting");
				}
			}
			yield return null;
		}
	}

	public void UpgradeEquipment(EquipmentData data){
		_newPlayer.UpgradeEquipment(data);
	}
	
	public void SpawnMerc(MercenaryData merc, int unlockID){
		_newPlayer.SpawnMerc(merc, mercenarySpawnPoint[0], mercenarySpawnPoint[1], unlockID);
		// What the slots now hold, as ReadObjectState sets it; PassiveGoldGeneration reads it.
		mercenaryData[0] = mercenarySpawnPoint[0].GetComponent<Mercenary>().Merc;
		mercenaryData[1] = mercenarySpawnPoint[1].GetComponent<Mercenary>().Merc;
	}
	/// <summary>
	/// This overload passes the synced level and leaves mercenaryData unchanged.
	/// </summary>
	public void SpawnMerc(MercenaryData merc, int unlockID, int level){
		_newPlayer.SpawnMerc(merc, mercenarySpawnPoint[0], mercenarySpawnPoint[1], unlockID, level);
	}
	public void LevelUpMerc(int socketNumber){
		
		_newPlayer.LevelMerc(mercenarySpawnPoint[socketNumber]);
	}
	
	public void LevelUpMerc10(int socketNumber){
		
		_newPlayer.LevelMerc10(mercenarySpawnPoint[socketNumber]);
	}
	
	public void LevelUpMerc100(int socketNumber){
		
		_newPlayer.LevelMerc100(mercenarySpawnPoint[socketNumber]);
	}

	/// <summary>
	/// The merc total rises on every call, even for a merc that is already unlocked, which
	/// unlockMerc turns into an extra stack.
	/// </summary>
	public void UnlockMerc(int mercID){
		_newPlayer._playerTotalMerc++;
		_newPlayer.unlockStates.unlockMerc(mercID);
	}


	public void LevelUpTap(){
		// A level is bought only when gold covers the cost. The highest level is set to the new
		// level, then the gold is spent, the next cost is computed and the total damage is
		// refreshed.
		if(_newPlayer.playerUpgradeCost <= _newPlayer.PlayerCurrentGold)
		{
			_newPlayer.playerLevel++;
			_newPlayer._playerHighestLevel = _newPlayer.playerLevel;
			_newPlayer.PlayerCurrentGold -= _newPlayer.playerUpgradeCost;
			_newPlayer.playerUpgradeCost = _newPlayer.getNextlevelUpCost();
			_newPlayer.updateTotalDamage();
		}
	}

	public void LevelUpTap10(){
		// The bundle price is checked once, but each LevelUpTap still checks its own cost, so a
		// step that gold can't cover is skipped rather than making gold negative.
		if(_newPlayer.getNextMultipleLevelUpCost(10) <= _newPlayer.PlayerCurrentGold){
			for(int i = 0; i < 10; i++)
			{
				LevelUpTap();
			}
		}
	}

	public void LevelUpTap100(){
		if(_newPlayer.getNextMultipleLevelUpCost(100) <= _newPlayer.PlayerCurrentGold){
			for(int i = 0; i < 100; i++)
			{
				LevelUpTap();
			}
		}
	}

	public int oneHitCount = 0;
	public void DamageMonster(){

		AudioManager.instance.SlashSound();
		if(_newPlayer.isCritEffect)
		{
			StartCoroutine(_newPlayer.playerCritMultiply());
		}
		if(_newPlayer.isRewardAdsCrit)
		{
			StartCoroutine(_newPlayer.playerCritRewardAdsMultiply());
		}
		if(_newPlayer.isRewardCrit)
		{
			StartCoroutine(_newPlayer.playerCritRewardMultiply());
		}
		if(_newPlayer.isMultiplyEffect)
		{
			StartCoroutine(_newPlayer.playerTotalDamageMultiply());
		}
		if(_newPlayer.isExplosiveTap)
		{
			StartCoroutine(_newPlayer.playerTotalDamageMultiplyReward());
		}
		if(_newPlayer.isExplosiveTapAds)
		{
			StartCoroutine(_newPlayer.playerTotalDamageMultiplyAds());
		}
		// While charges remain, each tap deals the monster's full max health and uses up one
		// charge. The damage is rolled once, so the hit counted below is the hit dealt.
		Damage damage = _newPlayer.playerTotalDamage();
		if(oneHitCount <= 0){
			localMonster.DetectHit(damage);
		}
		else if(oneHitCount > 0)
		{
			localMonster.DetectHit(localMonster._maxHealth);
			oneHitCount--;
		}

		// Only the owning copy adds to tempTotalDamageDealt, which the serialize writer sends to
		// the other clients.
		if(this.GetComponent<PhotonView>().isMine){
			_newPlayer.tempTotalDamageDealt += damage.damage;
		}
	}

	public void WriteObjectState()
	{
		// In multiplayer nothing is saved before the game has started. Only the owned hero or the
		// single-player hero writes, so remote copies never overwrite the save.
		if(GameManager.instance._gameState == GameState.MULTIPLAYER && NetworkManager.isGameStarted == false ){
			return;
		}

		if(photonView.isMine || GameManager.instance._gameState == GameState.SINGLEPLAYER){

			using (FileStream stream = File.OpenWrite(Utils.filePath("PlayerData.dat")))
			{
				var bw = new BinaryWriter(stream);
				_newPlayer.WriteObjectState(bw);
			}

			foreach(PlayerSkills skills in _playerSkills)
			{
				skills.WriteObjectState(skills.skillName);
			}
		}

 
	}
	
	public void ReadObjectState()
	{
		if(File.Exists(Utils.filePath("PlayerData.dat")))
		{
			using (FileStream stream = File.OpenRead(Utils.filePath("PlayerData.dat")))
			{
				var br = new BinaryReader(stream);
				_newPlayer.ReadObjectState(br);
			}


			// A merc slot of -1 is empty. Otherwise the merc is restored from the manager's list
			// at that index. SpawnMercOnLoad fills slot 2 first, so merc2 is loaded first.
			if(_newPlayer.merc2 != -1)
			{
				mercenaryData[1] = MercenaryManager.instance.allMercenaries[_newPlayer.merc2];
				_newPlayer.SpawnMercOnLoad(mercenaryData[1], mercenarySpawnPoint[0], mercenarySpawnPoint[1], _newPlayer.merc2);
			}
			if(_newPlayer.merc1 != -1)
			{
				mercenaryData[0] = MercenaryManager.instance.allMercenaries[_newPlayer.merc1];
				_newPlayer.SpawnMercOnLoad(mercenaryData[0], mercenarySpawnPoint[0], mercenarySpawnPoint[1], _newPlayer.merc1);
			}

			

			// An ID of -1 means nothing is equipped; otherwise the ID is the sorted array index
			// stored by CheckWeapon.
			if(_newPlayer.currentWeaponID != -1 ){
				_newPlayer.EquipWeapon(_newPlayer.currentWeaponID, weaponSocket);
			}
			if(_newPlayer.currentArmorID != -1 ){
				_newPlayer.EquipArmor(_newPlayer.currentArmorID, this.transform);
			}

			//still have the idle
			Animator eqAnimator = _newPlayer._playerArmor.visualEquipment.GetComponent<Animator>();
			Animator playerAnimator = playerVisual.GetComponent<Animator>();
			if(eqAnimator != null && playerAnimator != null){
				eqAnimator.SetTrigger("Idle");
				playerAnimator.SetTrigger("Idle");
			}
			EventManager.TriggerEvent("UpdateHeroUpgradeButton");
		}

		foreach(PlayerSkills skills in _playerSkills)
		{
			skills.ReadObjectState(skills.skillName);
			skills.UpdateText();
			// Skills load whether or not the hero file exists, and in single player each one
			// restarts its cooldown timer with true.
			if(GameManager.instance._gameState == GameState.SINGLEPLAYER){
				StartCoroutine(skills.CoolDownTimer(true));
			}
		}
	}

	public void SyncPlayerData()
	{
		if(this.GetComponent<PhotonView>().isMine){
			ReadObjectState();
		}
	}

	void UpdatePlayerSkillText()
	{
		foreach(PlayerSkills skill in _playerSkills)
		{
			skill.UpdateText();
		}	
	}
	void UpdateUnlock()
	{
		_newPlayer.UpdateUnlocks();
	}


	/// <summary>
	/// Subscriptions are paired with OnDisable, so a disabled hero stops receiving Reborn, skill
	/// text and unlock events.
	/// </summary>
	void OnEnable(){
		EventManager.StartListening("Reborn", Reborn);
		EventManager.StartListening("UpdateSkillText", UpdatePlayerSkillText);
		EventManager.StartListening("UpdateUnlock", UpdateUnlock);
	}
	
	void OnDisable(){
		EventManager.StopListening("Reborn", Reborn);
		EventManager.StopListening("UpdateSkillText", UpdatePlayerSkillText);
		EventManager.StopListening("UpdateUnlock", UpdateUnlock);
	}
	
	/// <summary>
	/// Resets level, gold, merc levels and skills, then grants the boss coins that the reborn panel
	/// showed, level × (1 + bonus), kept by LevelManager before its listener reset the level. For
	/// example, level 300 with a bonus of 0.3 gives 390. Only the local hero is reborn: another
	/// player's copy would read this game's save.
	/// </summary>
	void Reborn(){
		if(!photonView.isMine){
			return;
		}
		// The reset values match a new hero: level 1, no gold and an upgrade cost of 10.
		_newPlayer.playerLevel = 1;
		_newPlayer.PlayerCurrentGold= 0;
		_newPlayer.playerUpgradeCost = 10;
		_newPlayer.addBossCoin(LevelManager.instance.rebornReward);
		_newPlayer._playerRebornCount++;

		//reset merc level and upgrade cost
		foreach(MercUnlockData merc in _newPlayer.unlockStates.mercUnlock)
		{
			merc.mercLevel = 1;
			merc.mercUpgradeCost = 10;
		}

		//skills
		_newPlayer._playerRebornDate = System.DateTime.Now;

		foreach(PlayerSkills skill in _playerSkills)
		{
			skill.skillCurrentLevel = 0;
			skill.skillUnlocked = false;
		}


		// Saving first lets the read-back reload the reset state, which respawns the saved mercs,
		// re-equips items and reloads the skills.
		WriteObjectState();
		ReadObjectState();
		
	}

	void Update(){
		
		if(GameManager.instance._gameState == GameState.SINGLEPLAYER){
			
			
			// In single player, negative or NaN gold resets current and total gold to 0 and grants
			// 30 times the current monster's gold, e.g. 150 for a monster worth 5.
			if(_newPlayer.PlayerCurrentGold < 0 || System.Double.IsNaN(_newPlayer.PlayerCurrentGold))
			{
				_newPlayer.PlayerCurrentGold = 0;
				_newPlayer._playerTotalGold = 0;
				_newPlayer.addGold(GameObject.FindObjectOfType<Monster>()._monsterGold * 30);
			}
		}
	}
}
