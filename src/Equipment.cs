/*
 * Holds the equipped item's data and its spawned visual, and works out damage and gold multipliers
 * from it. EquipItem destroys the previous visual, runs the player's weapon check in single
 * player, and spawns the new model on the socket.
 */
using UnityEngine;

[System.Serializable]
public class Equipment : MonoBehaviour{
	

	public EquipmentData currentEquipment;

	public GameObject visualEquipment;

	public Equipment(EquipmentData eq, Transform equipmentSocket)
	{
		EquipItem (eq, equipmentSocket);
	}

	public void EquipItem(EquipmentData newEquipment, Transform equipmentSocket)
	{
		if (visualEquipment != null) {
			//Destroy previous
			Destroy (visualEquipment);
		}

		if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
			StartCoroutine(FindObjectOfType<Player> ().CheckWeapon (newEquipment));

		currentEquipment = newEquipment;


		visualEquipment = currentEquipment.SpawnVisual(equipmentSocket);

	}


	//Unlock [stack count] * 10% for goldmultiplier and damage multiplier
	public float DamageMultiplier(EquipmentUnlock eqUnlock)
	{

		if (eqUnlock == null)
			return currentEquipment.DamageMultiplerPercent;

		return currentEquipment.DamageMultiplerPercent + currentEquipment.DamageMultiplerPercent/10f * eqUnlock.EquipmentStackCount(currentEquipment);
		
	}

	public float GoldMultiplier(EquipmentUnlock eqUnlock)
	{
		if (eqUnlock == null)
			return currentEquipment.GoldMultiplerPercent;
		
		return currentEquipment.GoldMultiplerPercent + currentEquipment.GoldMultiplerPercent/10f * eqUnlock.EquipmentStackCount(currentEquipment);
		
		
	}
}
