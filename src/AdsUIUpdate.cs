/*
 * Fills a reward pop-up from the reward currently chosen by a UnityAds component: a question line,
 * two reward labels and the pop-up images. OnEnable finds that component if the inspector slot is
 * empty, then rebuilds the pop-up each time it is shown, so the labels follow whatever
 * randomReward holds at that moment. For most rewards the sprite comes from rewardSprite at the
 * index equal to the reward's enum value, while the two egg rewards take two different pictures
 * from fixed slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsUIUpdate : MonoBehaviour
{
    public Text TextQuestion;
    public Image[] PopUpImage;
    public Text[] RewardText;
    public Sprite[] rewardSprite;

    /// <summary>
    /// Filled by OnEnable when left unassigned, and every read below assumes a UnityAds object
    /// exists in the scene.
    /// </summary>
    public UnityAds _unityAds;

    void OnEnable()
    {
        if (_unityAds == null)
        {
            _unityAds = FindObjectOfType<UnityAds>();
        }

        UpdateRewardUI();
    }

    /// <summary>
    /// Sets a plain question first, and the switch then replaces it with a coloured version. A
    /// reward value with no case keeps the plain text, the sprites set here, and whatever the
    /// labels held before.
    /// </summary>
    void UpdateRewardUI()
    {
        TextQuestion.text = "Watch a short video to boost your " + _unityAds.randomReward + " reward?";

        foreach (Image image in PopUpImage)
        {
            // The cast ties rewardSprite order to RewardType order, so the array must be longer
            // than the largest enum value used. The egg cases still run this loop before their own
            // assignments replace its result.
            image.sprite = rewardSprite[(int)_unityAds.randomReward];
        }

        switch (_unityAds.randomReward)
        {

            case RewardType.BossCoin:
                RewardText[0].text = "3-5 boss coins";
                RewardText[1].text = "6-10 boss coins";

                foreach (Image image in PopUpImage)
                {
                    image.sprite = rewardSprite[(int)_unityAds.randomReward];
                }

                TextQuestion.text = "Watch a short video to boost your <color=#FFFF00>boss coin </color>reward?";
                break;
            case RewardType.Gold:

                // Both gold figures come from the first Monster found in the scene. With
                // _monsterGold of 100, the labels show the formatted values of 500 and 1000, each
                // followed directly by the word gold.
                RewardText[0].text = NumberFormatting.formatNumber(FindObjectOfType<Monster>()._monsterGold * 5) + "gold";
                RewardText[1].text = NumberFormatting.formatNumber(FindObjectOfType<Monster>()._monsterGold * 5 * 2) + "gold";

                foreach (Image image in PopUpImage)
                {
                    image.sprite = rewardSprite[(int)_unityAds.randomReward];
                }

                TextQuestion.text = "Watch a short video to boost your <color=#FFFF00>gold</color> reward?";

          
                break;
            case RewardType.Gem:

                RewardText[0].text = "1-3 gems";
                RewardText[1].text = "2-6 gems";

                foreach (Image image in PopUpImage)
                {
                    image.sprite = rewardSprite[(int)_unityAds.randomReward];
                }

                TextQuestion.text = "Watch a short video to boost your <color=#FFFF00>gems</color> reward?";
                break;
            case RewardType.ExplosiveTap:

                RewardText[0].text = "Tap Damage x2";
                RewardText[1].text = "Tap damage x4";

                foreach (Image image in PopUpImage)
                {
                    image.sprite = rewardSprite[(int)_unityAds.randomReward];
                }

                TextQuestion.text = "Watch a short video to boost your <color=#FFFF00>Explosive Tap</color> reward?";
                break;
            case RewardType.CriticalBoost:

                RewardText[0].text = "critical chance +20%";
                RewardText[1].text = "critical chance +50%";

                foreach (Image image in PopUpImage)
                {
                    image.sprite = rewardSprite[(int)_unityAds.randomReward];
                }
                TextQuestion.text = "Watch a short video to boost your <color=#FFFF00>Critical Boost</color> reward?";
                break;
            case RewardType.TimeTravel:

                RewardText[0].text = "-30 seconds cooldown for all skills";
                RewardText[1].text = "refresh all skills cooldown";
                foreach (Image image in PopUpImage)
                {
                    image.sprite = rewardSprite[(int)_unityAds.randomReward];
                }
                TextQuestion.text = "Watch a short video to boost your <color=#FFFF00>Time Travel</color> reward?";

                break;
            case RewardType.DragonEgg:

                RewardText[0].text = "Summon baby dragon";
                RewardText[1].text = "Summon elder dragon";
                // Egg rewards show one picture per tier, taken from fixed slots six and seven
                // rather than the enum-indexed sprite.
                PopUpImage[0].sprite = rewardSprite[6];
                PopUpImage[1].sprite = rewardSprite[7];
                TextQuestion.text = "Watch a short video to boost your <color=#FFFF00>Dragon Egg</color> reward?";
                break;
            case RewardType.MechaEgg:

                RewardText[0].text = "Summon floaty";
                RewardText[1].text = "Summon fusion bot";
                // Slots eight and nine pair with the floaty and fusion bot labels above.
                PopUpImage[0].sprite = rewardSprite[8];
                PopUpImage[1].sprite = rewardSprite[9];

                TextQuestion.text = "Watch a short video to boost your <color=#FFFF00>Mecha Egg</color> reward?";
                break;
        }
    }
}
