/*
 * Serializable record of one sprite add or remove, with its resource and sprite info.
 */
using UnityEngine;

namespace SimpleSpritePacker
{
	[System.Serializable]
	public class SPAction
	{
		public enum ActionType : int
		{
			Sprite_Add,
			Sprite_Remove,
		}

		public ActionType actionType;
		public Object resource;
		public SPSpriteInfo spriteInfo;
	}
}
