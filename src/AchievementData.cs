using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each instance is one achievement row, and reads its labels, sprites and per-tier strings from an
/// AchievementScript on itself or an ancestor. The row's state is id, which does not change, and
/// acCount, which rises by one on each claim.
/// </summary>
public class AchievementData : MonoBehaviour
{

    /// <summary>
    /// There is no cached reference: every read runs FindObjectOfType, which searches the scene
    /// again. A single UpdateCondition pass can read it several times, and the first active Player
    /// it finds is the one used.
    /// </summary>
    private Player localPlayer { get { return FindObjectOfType<Player>(); } }
    /// <summary>
    /// GetComponentInParent checks this GameObject first and then its ancestors, so the row must
    /// sit under an object holding AchievementScript. Like localPlayer, it is looked up again on
    /// every read.
    /// </summary>
    private AchievementScript parentScript { get { return GetComponentInParent<AchievementScript>(); } }
    /// <summary>
    /// Selects the statistic: 0 monsters killed, 1 bosses killed, 2 total gold, 3 highest level, 4
    /// taps, 5 highest tap damage, 6 merc levels, 7 reborns, 8 chests, 9 crits. It also indexes the
    /// parent's name, description and progression arrays and the Google ID arrays, so those arrays
    /// must keep the same order.
    /// </summary>
    public int id;
    /// <summary>
    /// The Image on acImage itself is not the progress bar. UpdateImageFill sets the fillAmount of
    /// the Image on this object's first child.
    /// </summary>
    public Image acImage;
    /// <summary>
    /// Holds three labels in a fixed order: [0] is the name plus a Roman numeral for the tier, [1]
    /// is the tier description, and [2] is the current value followed by the tier's progression
    /// string.
    /// </summary>
    public Text[] acText;
    /// <summary>
    /// Shows the reward for the current tier as a bare number. UpdateButtonText writes it next to
    /// the currency icon held in buttonTextImage.
    /// </summary>
    public Text buttonText;
    public Image buttonTextImage;
    /// <summary>
    /// Index 0 is used for tiers with acCount 0 and 1, which pay boss coins. Index 1 is used from
    /// acCount 2 on, where the reward is gems.
    /// </summary>
    public Sprite[] currencySprite; //bosscoin and gem
    /// <summary>
    /// This is toggled through its enabled flag, not through interactable. UpdateCondition turns it
    /// on only while the current tier's goal is met.
    /// </summary>
    public Button acButton;
    public Image acButtonImage;
    /// <summary>
    /// Stays hidden until acCount passes 4, meaning all five tiers have been claimed. GetReward
    /// shows it at once on the last claim, and the icon methods show it again on later refreshes.
    /// </summary>
    public Image acCompletionChecked;
    public int acCount;

    /// <summary>
    /// Builds the three labels for the current tier. The outer branch picks the tier's suffixed
    /// progression array, description array and numeral. The inner branch picks which statistic to
    /// print in front of the progression string. An id outside 0–9 leaves acText[2] unchanged but
    /// still writes the name and description.
    /// </summary>
    void UpdateText()
    {
        if (acCount == 0)
        {
            if (id == 0)
            {
                // The live value comes first and the parent's per-tier string is appended as-is.
                // For example, 42 kills and a string of "/100" would give "42/100". The goal
                // numbers tested in UpdateCondition are separate from these strings, so changing a
                // goal there does not change this text.
                acText[2].text = localPlayer._newPlayer._playerTotalMonsterKilled.ToString() + parentScript.acProgression[id];
            }
            else if (id == 1)
            {
                acText[2].text = localPlayer._newPlayer._playerBossMonsterKilled.ToString() + parentScript.acProgression[id];
            }
            else if (id == 2)
            {
                // Gold, taps, tap damage, merc levels, chests and crits are run through
                // NumberFormatting.formatNumber, because they can grow very large. Kill counts,
                // level and reborns are printed with plain ToString.
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalGold) + parentScript.acProgression[id];
            }
            else if (id == 3)
            {
                // The highest level comes from the LevelManager singleton, not from the player's
                // save object. This is the only statistic read that way, here and in
                // UpdateCondition.
                acText[2].text = LevelManager.instance.HighestLevel.ToString() + parentScript.acProgression[id];
            }
            else if (id == 4)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalTaps) + parentScript.acProgression[id];
            }
            else if (id == 5)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerHighestTapDamage) + parentScript.acProgression[id];
            }
            else if (id == 6)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalLevelMercTimes) + parentScript.acProgression[id];
            }
            else if (id == 7)
            {
                acText[2].text = localPlayer._newPlayer._playerRebornCount.ToString() + parentScript.acProgression[id];
            }
            else if (id == 8)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalChestCount) + parentScript.acProgression[id];
            }
            else if (id == 9)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalCrits) + parentScript.acProgression[id];
            }
            // The name is shared by all tiers, and only the appended numeral changes: "I" here,
            // then "II", "III", "IV" and "V" in the later branches.
            acText[0].text = parentScript.acName[id] + "I";
            acText[1].text = parentScript.acDesc[id];
        }
        else if (acCount == 1)
        {
            // This block mirrors tier I, but reads acProgression2 and acDesc2. Each later block
            // likewise switches to the arrays numbered 3, 4 and 5.
            if (id == 0)
            {
                acText[2].text = localPlayer._newPlayer._playerTotalMonsterKilled.ToString() + parentScript.acProgression2[id];
            }
            else if (id == 1)
            {
                acText[2].text = localPlayer._newPlayer._playerBossMonsterKilled.ToString() + parentScript.acProgression2[id];
            }
            else if (id == 2)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalGold) + parentScript.acProgression2[id];
            }
            else if (id == 3)
            {
                acText[2].text = LevelManager.instance.HighestLevel.ToString() + parentScript.acProgression2[id];
            }
            else if (id == 4)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalTaps) + parentScript.acProgression2[id];
            }
            else if (id == 5)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerHighestTapDamage) + parentScript.acProgression2[id];
            }
            else if (id == 6)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalLevelMercTimes) + parentScript.acProgression2[id];
            }
            else if (id == 7)
            {
                acText[2].text = localPlayer._newPlayer._playerRebornCount.ToString() + parentScript.acProgression2[id];
            }
            else if (id == 8)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalChestCount) + parentScript.acProgression2[id];
            }
            else if (id == 9)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalCrits) + parentScript.acProgression2[id];
            }
            acText[0].text = parentScript.acName[id] + "II";
            acText[1].text = parentScript.acDesc2[id];
        }
        else if (acCount == 2)
        {
            if (id == 0)
            {
                acText[2].text = localPlayer._newPlayer._playerTotalMonsterKilled.ToString() + parentScript.acProgression3[id];
            }
            else if (id == 1)
            {
                acText[2].text = localPlayer._newPlayer._playerBossMonsterKilled.ToString() + parentScript.acProgression3[id];
            }
            else if (id == 2)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalGold) + parentScript.acProgression3[id];
            }
            else if (id == 3)
            {
                acText[2].text = LevelManager.instance.HighestLevel.ToString() + parentScript.acProgression3[id];
            }
            else if (id == 4)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalTaps) + parentScript.acProgression3[id];
            }
            else if (id == 5)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerHighestTapDamage) + parentScript.acProgression3[id];
            }
            else if (id == 6)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalLevelMercTimes) + parentScript.acProgression3[id];
            }
            else if (id == 7)
            {
                acText[2].text = localPlayer._newPlayer._playerRebornCount.ToString() + parentScript.acProgression3[id];
            }
            else if (id == 8)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalChestCount) + parentScript.acProgression3[id];
            }
            else if (id == 9)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalCrits) + parentScript.acProgression3[id];
            }
            acText[0].text = parentScript.acName[id] + "III";
            acText[1].text = parentScript.acDesc3[id];
        }
        else if (acCount == 3)
        {
            if (id == 0)
            {
                acText[2].text = localPlayer._newPlayer._playerTotalMonsterKilled.ToString() + parentScript.acProgression4[id];
            }
            else if (id == 1)
            {
                acText[2].text = localPlayer._newPlayer._playerBossMonsterKilled.ToString() + parentScript.acProgression4[id];
            }
            else if (id == 2)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalGold) + parentScript.acProgression4[id];
            }
            else if (id == 3)
            {
                acText[2].text = LevelManager.instance.HighestLevel.ToString() + parentScript.acProgression4[id];
            }
            else if (id == 4)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalTaps) + parentScript.acProgression4[id];
            }
            else if (id == 5)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerHighestTapDamage) + parentScript.acProgression4[id];
            }
            else if (id == 6)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalLevelMercTimes) + parentScript.acProgression4[id];
            }
            else if (id == 7)
            {
                acText[2].text = localPlayer._newPlayer._playerRebornCount.ToString() + parentScript.acProgression4[id];
            }
            else if (id == 8)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalChestCount) + parentScript.acProgression4[id];
            }
            else if (id == 9)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalCrits) + parentScript.acProgression4[id];
            }
            acText[0].text = parentScript.acName[id] + "IV";
            acText[1].text = parentScript.acDesc4[id];
        }
        else if (acCount >= 4)
        {
            if (id == 0)
            {
                acText[2].text = localPlayer._newPlayer._playerTotalMonsterKilled.ToString() + parentScript.acProgression5[id];
            }
            else if (id == 1)
            {
                acText[2].text = localPlayer._newPlayer._playerBossMonsterKilled.ToString() + parentScript.acProgression5[id];
            }
            else if (id == 2)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalGold) + parentScript.acProgression5[id];
            }
            else if (id == 3)
            {
                acText[2].text = LevelManager.instance.HighestLevel.ToString() + parentScript.acProgression5[id];
            }
            else if (id == 4)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalTaps) + parentScript.acProgression5[id];
            }
            else if (id == 5)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerHighestTapDamage) + parentScript.acProgression5[id];
            }
            else if (id == 6)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalLevelMercTimes) + parentScript.acProgression5[id];
            }
            else if (id == 7)
            {
                acText[2].text = localPlayer._newPlayer._playerRebornCount.ToString() + parentScript.acProgression5[id];
            }
            else if (id == 8)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalChestCount) + parentScript.acProgression5[id];
            }
            else if (id == 9)
            {
                acText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._playerTotalCrits) + parentScript.acProgression5[id];
            }
            acText[0].text = parentScript.acName[id] + "V";
            acText[1].text = parentScript.acDesc5[id];
        }
    }

    /// <summary>
    /// The subscription is tied to the enabled state, so rows in a hidden list do not refresh.
    /// OnDisable must remove the same UpdateUI delegate, or a disabled row would still be called.
    /// </summary>
    private void OnEnable()
    {
        EventManager.StartListening("UpdateAchievementList", UpdateUI);
    }

    /// <summary>
    /// Unsubscribes the same method group that OnEnable added, so a disabled or destroyed row stops
    /// receiving "UpdateAchievementList".
    /// </summary>
    private void OnDisable()
    {
        EventManager.StopListening("UpdateAchievementList", UpdateUI);
    }

    /// <summary>
    /// Handler for "UpdateAchievementList". It runs the same three refreshes that GetReward runs
    /// after a claim, and each one reads acCount fresh.
    /// </summary>
    void UpdateUI()
    {
        UpdateText();
        UpdateCondition();
        UpdateButtonText();
    }


    /// <summary>
    /// Marks the tier as claimable: it turns the Button component on and sets buttonSprite[1]. It
    /// then updates the bar, which is empty or below zero here, because the caller only gets here
    /// when amount has reached maxAmount.
    /// </summary>
    void UpdateButtonIconEnable(double amount, double maxAmount)
    {
        acButton.enabled = true;
        acButtonImage.sprite = parentScript.buttonSprite[1];
        UpdateImageFill(amount, maxAmount);
        // The checkmark appears only once every tier is claimed. UpdateCondition's acCount > 4
        // branch reaches this test through the disable path.
        if (acCount > 4)
        {
            acCompletionChecked.enabled = true;
        }
    }

    /// <summary>
    /// Marks the tier as not claimable: it turns the Button component off and sets buttonSprite[0].
    /// A finished row also comes through here, so the same path shows the checkmark when acCount is
    /// past 4.
    /// </summary>
    void UpdateButtonIconDisable(double amount, double maxAmount)
    {
        acButton.enabled = false;
        acButtonImage.sprite = parentScript.buttonSprite[0];
        UpdateImageFill(amount, maxAmount);
        if (acCount > 4)
        {
            acCompletionChecked.enabled = true;
        }
    }

    /// <summary>
    /// The goal for each id and tier is written inline, and each goal is passed both to the &gt;=
    /// test and to the fill bar. Each row grows roughly tenfold per tier, except that the gold
    /// goals jump to 1e95 and 1e173. An id outside 0–9 changes nothing.
    /// </summary>
    void UpdateCondition()
    {
        if (acCount == 0)
        {
            if (id == 0)
            {
                // Reaching the goal exactly counts as met. At exactly 100 kills the button turns
                // on and the fill is (100-100)/100 = 0. At 99 kills it stays off with a fill of
                // 0.01.
                if (localPlayer._newPlayer._playerTotalMonsterKilled >= 100)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalMonsterKilled, 100);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalMonsterKilled, 100);
                }
            }
            else if (id == 1)
            {
                if (localPlayer._newPlayer._playerBossMonsterKilled >= 10)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerBossMonsterKilled, 10);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerBossMonsterKilled, 10);
                }
            }
            else if (id == 2)
            {
                // The gold goals are far larger than those of any other statistic. From tier II on
                // they pass int range, and from tier IV on they are written as double literals.
                if (localPlayer._newPlayer._playerTotalGold >= 100000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalGold, 100000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalGold, 100000);
                }
            }
            else if (id == 3)
            {
                // Level goals stay small and close together (10, 100, 200, 350, 500). Reaching a
                // given level is enough, and the code keeps no separate count.
                if (LevelManager.instance.HighestLevel >= 10)
                {
                    UpdateButtonIconEnable(LevelManager.instance.HighestLevel, 10);
                }
                else
                {
                    UpdateButtonIconDisable(LevelManager.instance.HighestLevel, 10);
                }
            }
            else if (id == 4)
            {
                if (localPlayer._newPlayer._playerTotalTaps >= 1000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalTaps, 1000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalTaps, 1000);
                }
            }
            else if (id == 5)
            {
                if (localPlayer._newPlayer._playerHighestTapDamage >= 1000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerHighestTapDamage, 1000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerHighestTapDamage, 1000);
                }
            }
            else if (id == 6)
            {
                if (localPlayer._newPlayer._playerTotalLevelMercTimes >= 100)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalLevelMercTimes, 100);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalLevelMercTimes, 100);
                }
            }
            else if (id == 7)
            {
                if (localPlayer._newPlayer._playerRebornCount >= 1)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerRebornCount, 1);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerRebornCount, 1);
                }
            }
            else if (id == 8)
            {
                if (localPlayer._newPlayer._playerTotalChestCount >= 10)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalChestCount, 10);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalChestCount, 10);
                }
            }
            else if (id == 9)
            {
                if (localPlayer._newPlayer._playerTotalCrits >= 100)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalCrits, 100);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalCrits, 100);
                }
            }
        }
        else if (acCount == 1)
        {
            if (id == 0)
            {
                if (localPlayer._newPlayer._playerTotalMonsterKilled >= 1000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalMonsterKilled, 1000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalMonsterKilled, 1000);
                }
            }
            else if (id == 1)
            {
                if (localPlayer._newPlayer._playerBossMonsterKilled >= 100)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerBossMonsterKilled, 100);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerBossMonsterKilled, 100);
                }
            }
            else if (id == 2)
            {
                // These are integer literals larger than int. C# types them as long, and they
                // widen to double when passed to the double parameters of the icon methods.
                if (localPlayer._newPlayer._playerTotalGold >= 100000000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalGold, 100000000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalGold, 100000000000);
                }
            }
            else if (id == 3)
            {
                if (LevelManager.instance.HighestLevel >= 100)
                {
                    UpdateButtonIconEnable(LevelManager.instance.HighestLevel, 100);
                }
                else
                {
                    UpdateButtonIconDisable(LevelManager.instance.HighestLevel, 100);
                }
            }
            else if (id == 4)
            {
                if (localPlayer._newPlayer._playerTotalTaps >= 100000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalTaps, 100000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalTaps, 100000);
                }
            }
            else if (id == 5)
            {
                if (localPlayer._newPlayer._playerHighestTapDamage >= 1000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerHighestTapDamage, 1000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerHighestTapDamage, 1000000);
                }
            }
            else if (id == 6)
            {
                if (localPlayer._newPlayer._playerTotalLevelMercTimes >= 1000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalLevelMercTimes, 1000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalLevelMercTimes, 1000);
                }
            }
            else if (id == 7)
            {
                if (localPlayer._newPlayer._playerRebornCount >= 10)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerRebornCount, 10);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerRebornCount, 10);
                }
            }
            else if (id == 8)
            {
                if (localPlayer._newPlayer._playerTotalChestCount >= 100)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalChestCount, 100);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalChestCount, 100);
                }
            }
            else if (id == 9)
            {
                if (localPlayer._newPlayer._playerTotalCrits >= 10000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalCrits, 10000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalCrits, 10000);
                }
            }
        }
        else if (acCount == 2)
        {
            if (id == 0)
            {
                if (localPlayer._newPlayer._playerTotalMonsterKilled >= 10000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalMonsterKilled, 10000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalMonsterKilled, 10000);
                }
            }
            else if (id == 1)
            {
                if (localPlayer._newPlayer._playerBossMonsterKilled >= 1000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerBossMonsterKilled, 1000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerBossMonsterKilled, 1000);
                }
            }
            else if (id == 2)
            {
                if (localPlayer._newPlayer._playerTotalGold >= 100000000000000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalGold, 100000000000000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalGold, 100000000000000000);
                }
            }
            else if (id == 3)
            {
                // Example: at acCount 2 with HighestLevel 150, the test 150 >= 200 fails, so the
                // disable path runs. The fill is (200-150)/200 = 0.25, a quarter of the bar left.
                if (LevelManager.instance.HighestLevel >= 200)
                {
                    UpdateButtonIconEnable(LevelManager.instance.HighestLevel, 200);
                }
                else
                {
                    UpdateButtonIconDisable(LevelManager.instance.HighestLevel, 200);
                }
            }
            else if (id == 4)
            {
                if (localPlayer._newPlayer._playerTotalTaps >= 1000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalTaps, 1000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalTaps, 1000000);
                }
            }
            else if (id == 5)
            {
                if (localPlayer._newPlayer._playerHighestTapDamage >= 1000000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerHighestTapDamage, 1000000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerHighestTapDamage, 1000000000);
                }
            }
            else if (id == 6)
            {
                if (localPlayer._newPlayer._playerTotalLevelMercTimes >= 10000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalLevelMercTimes, 10000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalLevelMercTimes, 10000);
                }
            }
            else if (id == 7)
            {
                if (localPlayer._newPlayer._playerRebornCount >= 50)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerRebornCount, 50);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerRebornCount, 50);
                }
            }
            else if (id == 8)
            {
                if (localPlayer._newPlayer._playerTotalChestCount >= 1000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalChestCount, 1000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalChestCount, 1000);
                }
            }
            else if (id == 9)
            {
                if (localPlayer._newPlayer._playerTotalCrits >= 10000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalCrits, 10000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalCrits, 10000000);
                }
            }
        }
        else if (acCount == 3)
        {
            if (id == 0)
            {
                if (localPlayer._newPlayer._playerTotalMonsterKilled >= 100000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalMonsterKilled, 100000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalMonsterKilled, 100000);
                }
            }
            else if (id == 1)
            {
                if (localPlayer._newPlayer._playerBossMonsterKilled >= 10000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerBossMonsterKilled, 10000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerBossMonsterKilled, 10000);
                }
            }
            else if (id == 2)
            {
                // At 1e95, and 1e173 in tier V, the goal is only representable as a double. The
                // ratio in UpdateImageFill stays in double for this reason.
                if (localPlayer._newPlayer._playerTotalGold >= 1e95)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalGold, 1e95);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalGold, 1e95);
                }
            }
            else if (id == 3)
            {
                if (LevelManager.instance.HighestLevel >= 350)
                {
                    UpdateButtonIconEnable(LevelManager.instance.HighestLevel, 350);
                }
                else
                {
                    UpdateButtonIconDisable(LevelManager.instance.HighestLevel, 350);
                }
            }
            else if (id == 4)
            {
                if (localPlayer._newPlayer._playerTotalTaps >= 10000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalTaps, 10000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalTaps, 10000000);
                }
            }
            else if (id == 5)
            {
                if (localPlayer._newPlayer._playerHighestTapDamage >= 1000000000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerHighestTapDamage, 1000000000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerHighestTapDamage, 1000000000000);
                }
            }
            else if (id == 6)
            {
                if (localPlayer._newPlayer._playerTotalLevelMercTimes >= 20000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalLevelMercTimes, 20000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalLevelMercTimes, 20000);
                }
            }
            else if (id == 7)
            {
                if (localPlayer._newPlayer._playerRebornCount >= 250)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerRebornCount, 250);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerRebornCount, 250);
                }
            }
            else if (id == 8)
            {
                if (localPlayer._newPlayer._playerTotalChestCount >= 10000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalChestCount, 10000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalChestCount, 10000);
                }
            }
            else if (id == 9)
            {
                if (localPlayer._newPlayer._playerTotalCrits >= 10000000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalCrits, 10000000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalCrits, 10000000000);
                }
            }
        }
        else if (acCount == 4)
        {
            // Tier V (acCount 4) is the last tier whose goal can turn the button on. Its goals are
            // repeated in the acCount > 4 branch below.
            if (id == 0)
            {
                if (localPlayer._newPlayer._playerTotalMonsterKilled >= 10000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalMonsterKilled, 10000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalMonsterKilled, 10000000);
                }
            }
            else if (id == 1)
            {
                if (localPlayer._newPlayer._playerBossMonsterKilled >= 100000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerBossMonsterKilled, 100000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerBossMonsterKilled, 100000);
                }
            }
            else if (id == 2)
            {
                if (localPlayer._newPlayer._playerTotalGold >= 1e173)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalGold, 1e173);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalGold, 1e173);
                }
            }
            else if (id == 3)
            {
                if (LevelManager.instance.HighestLevel >= 500)
                {
                    UpdateButtonIconEnable(LevelManager.instance.HighestLevel, 500);
                }
                else
                {
                    UpdateButtonIconDisable(LevelManager.instance.HighestLevel, 500);
                }
            }
            else if (id == 4)
            {
                if (localPlayer._newPlayer._playerTotalTaps >= 100000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalTaps, 100000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalTaps, 100000000);
                }
            }
            else if (id == 5)
            {
                if (localPlayer._newPlayer._playerHighestTapDamage >= 1000000000000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerHighestTapDamage, 1000000000000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerHighestTapDamage, 1000000000000000);
                }
            }
            else if (id == 6)
            {
                if (localPlayer._newPlayer._playerTotalLevelMercTimes >= 50000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalLevelMercTimes, 50000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalLevelMercTimes, 50000);
                }
            }
            else if (id == 7)
            {
                if (localPlayer._newPlayer._playerRebornCount >= 500)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerRebornCount, 500);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerRebornCount, 500);
                }
            }
            else if (id == 8)
            {
                if (localPlayer._newPlayer._playerTotalChestCount >= 100000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalChestCount, 100000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalChestCount, 100000);
                }
            }
            else if (id == 9)
            {
                if (localPlayer._newPlayer._playerTotalCrits >= 10000000000000)
                {
                    UpdateButtonIconEnable(localPlayer._newPlayer._playerTotalCrits, 10000000000000);
                }
                else
                {
                    UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalCrits, 10000000000000);
                }
            }
        }
        else if (acCount > 4)
        {
            if (id == 0)
            {
                UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalMonsterKilled, 10000000);
            }
            else if (id == 1)
            {
                UpdateButtonIconDisable(localPlayer._newPlayer._playerBossMonsterKilled, 100000);
            }
            else if (id == 2)
            {
                UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalGold, 1e173);
            }
            else if (id == 3)
            {
                UpdateButtonIconDisable(LevelManager.instance.HighestLevel, 500);
            }
            else if (id == 4)
            {
                UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalTaps, 100000000);
            }
            else if (id == 5)
            {
                UpdateButtonIconDisable(localPlayer._newPlayer._playerHighestTapDamage, 1000000000000000);
            }
            else if (id == 6)
            {
                UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalLevelMercTimes, 50000);
            }
            else if (id == 7)
            {
                UpdateButtonIconDisable(localPlayer._newPlayer._playerRebornCount, 500);
            }
            else if (id == 8)
            {
                UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalChestCount, 100000);
            }
            else if (id == 9)
            {
                UpdateButtonIconDisable(localPlayer._newPlayer._playerTotalCrits, 10000000000000);
            }
        }
    }

    /// <summary>
    /// Pays the current tier's reward, reports the matching Google Play Games achievement, then
    /// advances the row and refreshes it. The method does not test the goal itself; the gate is the
    /// button, which UpdateCondition only enables once the goal is met.
    /// </summary>
    public void GetReward() //when buttons get clicked
    {
        if (acCount == 0)
        {
			localPlayer._newPlayer.addBossCoin (5);
            GoogleApiManager.ReportAchievement(AchievementGoogleID.achievementI[id]);
        }
        else if (acCount == 1)
        {
			localPlayer._newPlayer.addBossCoin (15);
            GoogleApiManager.ReportAchievement(AchievementGoogleID.achievementII[id]);
        }
        else if (acCount == 2)
        {
            localPlayer._newPlayer.playerGems += 10;
            GoogleApiManager.ReportAchievement(AchievementGoogleID.achievementIII[id]);
        }
        else if (acCount == 3)
        {
            localPlayer._newPlayer.playerGems += 20;
            GoogleApiManager.ReportAchievement(AchievementGoogleID.achievementIV[id]);
        }
        else if (acCount >= 4)
        {
            // The final claim locks the row right away: it shows the checkmark, turns the button
            // off and sets the disabled sprite. After the increment below, acCount is 5 and
            // UpdateCondition keeps it that way.
            localPlayer._newPlayer.playerGems += 30;
            GoogleApiManager.ReportAchievement(AchievementGoogleID.achievementV[id]);
            acCompletionChecked.enabled = true;
            acButton.enabled = false;
            acButtonImage.sprite = parentScript.buttonSprite[0];
        }

        // The increment must come before the refreshes so they show the next tier. For example,
        // claiming at acCount 1 pays 15 boss coins, sets acCount to 2, and the row then shows tier
        // III goals, texts and the "10" gem label.
        acCount += 1;
        UpdateCondition();
        UpdateText();
        UpdateButtonText();
		// Only this row is refreshed above. Other UI that shows boss coins or gems is told to
		// redraw through this event.
		EventManager.TriggerEvent("UpdateCurrencyText");
    }

    /// <summary>
    /// Shows the reward of the tier that would be claimed next, using the same amounts GetReward
    /// pays. Numbers and icons are kept here separately, so the two methods must be changed
    /// together.
    /// </summary>
    void UpdateButtonText()
    {
        if (acCount == 0)
        {
            // For acCount 0, the label "5" and currencySprite[0] match the addBossCoin(5) call in
            // GetReward.
            buttonText.text = "5";
            buttonTextImage.sprite = currencySprite[0];
        }
        else if (acCount == 1)
        {
			buttonText.text = "15";
			buttonTextImage.sprite = currencySprite[0];

        }
        else if (acCount == 2)
        {
			buttonText.text = "10";
			buttonTextImage.sprite = currencySprite[1];
        }
        else if (acCount == 3)
        {
			buttonText.text = "20";
			buttonTextImage.sprite = currencySprite[1];
        }
        else if (acCount >= 4)
        {
			// A finished row still shows the tier V reward of 30 gems, as the branch uses >= 4,
			// even though its button stays off.
			buttonText.text = "30";
			buttonTextImage.sprite = currencySprite[1];
        }
    }

    /// <summary>
    /// The bar is the Image on acImage's first child, so the row's prefab must keep that child
    /// first. This method only computes the ratio and does not touch the button or the labels.
    /// </summary>
    void UpdateImageFill(double amount, double maxAmount)
    {
        // Fill is the share of the goal still left, not the share done: 30 of 100 gives 0.7, and
        // at or past the goal it is 0 or below, so Image clamps it to empty. The ratio is taken in
        // double and only then cast, as gold goals such as 1e95 are past float's range. maxAmount
        // is never zero in the calls here, so there is no division by zero.
        acImage.transform.GetChild(0).GetComponent<Image>().fillAmount = (float)((maxAmount - amount) / maxAmount);

    }
}
