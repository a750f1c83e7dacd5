/*
 * Builds the achievement list from parallel inspector arrays, treating each child transform as one
 * achievement whose AchievementData gets its index, icon, name and description. It also saves each
 * child's acCount to AchievementData.dat and loads it back, in child order. Start fills the list
 * and then hides the owning canvas. While enabled, the component listens for "Reborn", which
 * writes and then immediately rereads the counts, and for "UpdateCurrencyText", which refreshes
 * the two currency labels. Saving and loading both do nothing in multiplayer.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class AchievementScript : MonoBehaviour, ISaveable
{
    public Sprite[] AchievementSprite;

    public string[] acName;

    public string[] acDesc;
    public string[] acDesc2;
    public string[] acDesc3;
    public string[] acDesc4;
    public string[] acDesc5;

    public string[] acProgression;
    public string[] acProgression2;
    public string[] acProgression3;
    public string[] acProgression4;
    public string[] acProgression5;

    public Sprite[] buttonSprite;
    public Text[] currencyText;

    /// <summary>
    /// Searches the scene on every access, with no caching. If no Player exists it returns null,
    /// and the callers then throw.
    /// </summary>
    private Player localPlayer
    {
        get
        {
            return FindObjectOfType<Player>();
        }
    }

    /// <summary>
    /// Child i reads entry i of AchievementSprite, acName and acDesc, so each of those arrays needs
    /// at least childCount entries or the loop throws IndexOutOfRangeException. Every child starts
    /// with buttonSprite[0] and has its button and completion mark disabled.
    /// </summary>
    public void InitializeAchievement()
    {

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<AchievementData>().id = i;

            transform.GetChild(i).GetComponent<AchievementData>().acImage.sprite = AchievementSprite[i];

            transform.GetChild(i).GetComponent<AchievementData>().acText[0].text = acName[i];
            transform.GetChild(i).GetComponent<AchievementData>().acText[1].text = acDesc[i];

            transform.GetChild(i).GetComponent<AchievementData>().acButtonImage.sprite = buttonSprite[0];

            transform.GetChild(i).GetComponent<AchievementData>().acButton.enabled = false;
            transform.GetChild(i).GetComponent<AchievementData>().acCompletionChecked.enabled = false;
        }

        // Only the Canvas component two levels up is disabled, not its GameObject, so this script
        // stays enabled and keeps receiving events.
        transform.parent.parent.gameObject.GetComponent<Canvas>().enabled = false;
    }

    private void OnEnable()
    {
        EventManager.StartListening("Reborn", Reborn);
        EventManager.StartListening("UpdateCurrencyText", UpdateCurrencyText);
    }

    private void OnDisable()
    {
        EventManager.StopListening("UpdateCurrencyText", UpdateCurrencyText);
        EventManager.StopListening("Reborn", Reborn);
    }

    /// <summary>
    /// Writing first and then reading reloads the in-memory counts from the file that was just
    /// written.
    /// </summary>
    void Reborn()
    {

        WriteObjectState();
        ReadObjectState();

    }

    /// <summary>
    /// Slot 0 shows boss coins and slot 1 shows gems. Each localPlayer access runs a separate scene
    /// search.
    /// </summary>
    public void UpdateCurrencyText()
    {
        currencyText[0].text = localPlayer._newPlayer.PlayerCurrentBossCoin.ToString();
        currencyText[1].text = localPlayer._newPlayer.playerGems.ToString();
    }

    void Start()
    {
        InitializeAchievement();
    }

    public void WriteObjectState()
    {
        if (GameManager.instance._gameState == GameState.MULTIPLAYER)
        {
            return;
        }
        // The file holds one count per child with no header, so adding or reordering children
        // changes which achievement each stored value belongs to.
        using (FileStream fileStream = File.OpenWrite(Utils.filePath("AchievementData.dat")))
        {
            BinaryWriter Writer = new BinaryWriter(fileStream);
            for (int i = 0; i < transform.childCount; i++)
            {
                Writer.Write(transform.GetChild(i).GetComponent<AchievementData>().acCount);
            }
        }
    }
    public void ReadObjectState()
    {
        if (GameManager.instance._gameState == GameState.MULTIPLAYER)
        {
            return;
        }
        if (File.Exists(Utils.filePath("AchievementData.dat")))
        {
            using (FileStream fileStream = File.OpenRead(Utils.filePath("AchievementData.dat")))
            {
                BinaryReader Reader = new BinaryReader(fileStream);
                // Reads exactly childCount Int32 values. A file with fewer values makes ReadInt32
                // throw EndOfStreamException partway through, leaving the earlier children already
                // updated.
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).GetComponent<AchievementData>().acCount = Reader.ReadInt32();
                }
            }
        }
    }
}
