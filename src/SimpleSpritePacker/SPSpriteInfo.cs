/*
 * Serializable description of one sprite to pack, which takes its name and size from the target
 * sprite or source and sorts by name.
 */
using UnityEngine;

namespace SimpleSpritePacker
{
	[System.Serializable]
	public class SPSpriteInfo : System.IComparable<SPSpriteInfo>
	{
		public Object source;						// Sprite.texture or Texture
		public Sprite targetSprite = null;		// Can point to an existing sprite.

		/// <summary>
		/// The name comes from the target sprite first, then the source, and is empty when neither
		/// is set.
		/// </summary>
		public string name { get { return (targetSprite != null) ? targetSprite.name : (source != null) ? source.name : string.Empty; } }

		public Vector2 sizeForComparison
		{
			get
			{
				if (source != null)
				{
					// Size comes from the source when one is set (texture dimensions or sprite
					// rect), otherwise from the target sprite; any other source type gives zero.
					if (source is Texture2D) return new Vector2(((source as Texture2D).width), ((source as Texture2D).height));
					else if (source is Sprite) return ((source as Sprite).rect.size);
				}
				else if (targetSprite != null) return targetSprite.rect.size;
				return Vector2.zero;
			}
		}

		/// <summary>
		/// Sorting uses string.CompareTo, which compares names culture-sensitively.
		/// </summary>
		public int CompareTo(SPSpriteInfo other) { return name.CompareTo(other.name); }
	}
}
