/*
 * Shows a monster's name and a health bar whose fill and text are clamped to the range 0 to
 * maxHealth.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterUI : MonoBehaviour {
    public Text healthText;
    public Text nameText;
    public Image frontBar;

    public void AdjustHealthBar(double currentHealth, double maxHealth)
    {
        // Fill is the clamped ratio, so 250 of 1000 fills 0.25. An overkill to -30 shows an empty
        // bar and the text "0.0".
        double percentage = currentHealth / maxHealth;
        if (percentage < 0)
        {
            percentage = 0f;
        }
        else if (percentage > 1)
        {
            percentage = 1;
        }
        frontBar.fillAmount = (float)percentage;

        if(currentHealth < 0)
            currentHealth = 0;
        else if(currentHealth > maxHealth)
            currentHealth = maxHealth;

        healthText.text = NumberFormatting.formatNumber(currentHealth);
    }

    public void UpdateMonsterName(string name)
    {
        this.nameText.text = name;
    }

}
