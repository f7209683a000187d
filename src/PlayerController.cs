/*
 * Lets the player harm a target: a hit subtracts damage from its health, and a bow shot first
 * spends one arrow from a plural stack holding any, even when no target is set.
 */
using UnityEngine;

namespace Survival {
	public class PlayerController : MonoBehaviour {
		public static PlayerController Instance;
		public Inventory inventory;
		public Target target;
		public float damage = 10;

		void Awake() {
			Instance = this;
			inventory = GetComponent<Inventory>();
		}

		public void HitTarget() {
			if(target != null) target.health -= damage;
		}

		public void BowShot() {
			InventoryItem arrows = inventory.items.Find(item => item.plural && item.type == Items.ItemType.Arrow && item.Count > 0);
			if(arrows == null) return;
			arrows.Count--;
			HitTarget();
		}
	}

	public class Target : MonoBehaviour {
		public float health = 100;
	}
}
