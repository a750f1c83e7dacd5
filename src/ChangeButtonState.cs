/*
 * Switches the Image between two sprites; any sprite other than spriteOff becomes spriteOff.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeButtonState : MonoBehaviour {

	public Sprite spriteOn;

	public Sprite spriteOff;

	public void ChangeSprite () {

		Sprite current = GetComponent<Image> ().sprite;


		if(current == spriteOff)
		{
			current = spriteOn;
		}
		else
		{
			current = spriteOff;
		}

		GetComponent<Image> ().sprite = current;
	}

}
