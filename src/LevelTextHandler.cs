/*
 * Refreshes one HUD label every frame, with textType choosing what it shows: the level, the
 * monster count toward a boss, or the player's gold, boss-coin or gem total. UpdateLevelText is a
 * coroutine that loops forever and has to be started by other code. It finds the player lazily,
 * and on each pass it raises the first tutorial event while gold is at least 10 and that tutorial
 * flag is unset.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelTextHandler : MonoBehaviour {
	public GUITextType textType;
	private Player localPlayer;
    public Sprite[] bossFight;

    void LevelText(int level)
	{
		transform.GetChild(0).GetComponent<Text>().text = level.ToString();
	}

	void CurrentMonsterText(int currentMonster)
	{
        // Counts above 10 mean the boss stage. A live boss shows the leave label with sprite 1,
        // and otherwise the rematch label shows with sprite 0. At 10 or below, for example 7, the
        // label reads "7/10" with sprite 2.
        if (currentMonster > 10)
        {
            if (FindObjectOfType<Monster>().isBoss)
            {
                transform.GetChild(0).GetComponent<Text>().text = Google2u.Misc.Instance.GetRow((Google2u.Misc.rowIds )LanguageManager.instance.ReturnCurrentLanguage())._LeaveBoss;
                this.GetComponent<Image>().sprite = bossFight[1];
            }
            else
            {
                this.GetComponent<Image>().sprite = bossFight[0];
                transform.GetChild(0).GetComponent<Text>().text = Google2u.Misc.Instance.GetRow((Google2u.Misc.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._RematchBoss;
            }
        }
        else
        {
            transform.GetChild(0).GetComponent<Text>().text = currentMonster.ToString() + "/10";
            this.GetComponent<Image>().sprite = bossFight[2];
        }
    }

    void CurrentCurrencyText (double amount)
	{
		
		transform.GetChild(2).GetComponent<Text>().text = NumberFormatting.formatNumber(amount);
	}

	public IEnumerator UpdateLevelText()
	{
		while(true)
		{
			yield return null;

			if(localPlayer == null)
			{
				// If several players exist, the loop leaves localPlayer set to the last one
				// returned.
				Player[] players = GameObject.FindObjectsOfType<Player>();

				foreach(Player player in players)
				{
					localPlayer = player;
				}
			}

            if (textType == GUITextType.LEVEL)
            {
                LevelText(LevelManager.instance.currentLevel);
            }

            if (textType == GUITextType.MONSTERCOUNT)
            {
                CurrentMonsterText(LevelManager.instance.monsterCount);
            }

            if (textType == GUITextType.GOLDCOUNT)
            {
                CurrentCurrencyText(localPlayer._newPlayer.PlayerCurrentGold);
            }

            if (textType == GUITextType.BOSSCOINCOUNT)
            {
                CurrentCurrencyText(localPlayer._newPlayer.PlayerCurrentBossCoin);
            }

            if (textType == GUITextType.GEMCOUNT)
            {
                CurrentCurrencyText(localPlayer._newPlayer.playerGems);
            }

            if (localPlayer._newPlayer.PlayerCurrentGold >= 10)
            {
                if(!TutorialManager.isTutorialOne)
                    EventManager.TriggerEvent("TutorialOne");
            }
        }
	}
}
