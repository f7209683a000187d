/*
 * Lists item kinds and loads each kind's sprite from Items/ by its name.
 */
using UnityEngine;

namespace Survival {
	public static class Items {
		public enum ItemType { Wood, Stone, Torch, Arrow }

		public static Sprite SpriteOfItem(ItemType type) {
			return Resources.Load<Sprite>("Items/" + type);
		}
	}
}
