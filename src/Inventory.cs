/*
 * Manages a player inventory shown in Unity UI. Each InventoryItem pairs an item type and count
 * with a UIItem created from the "Inventory/InventoryItem" prefab, and its count label is updated
 * whenever Count is set. Inventory holds the list of items, sums the plural stacks of a type, and
 * keeps one selected item whose highlight it moves between UIItems. CraftingIngredient compares
 * that sum with a required count and colours its label to match, while UIItem passes clicks back
 * to the inventory.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Survival {
	public class InventoryItem : System.IComparable<InventoryItem> {
		
		public Items.ItemType type;
		private int count;
		public Sprite sprite;
		public UIItem ui;
		public bool plural = true;
		public InventoryItem(Items.ItemType _type, int _count, bool _plural, Inventory playerInv) {
			type = _type;
			count = _count;
			plural = _plural;
			sprite = Items.SpriteOfItem(_type);
			// The new UIItem is linked back to this item and to the inventory so that its clicks
			// can reach OnSelectItem.
			ui = Object.Instantiate(Resources.Load<GameObject>("Inventory/InventoryItem")).GetComponent<UIItem>();
			ui.selfInventoryItem = this;
			ui.sprite.sprite = sprite;
			ui.playerInventory = playerInv;
			ui.countLabel.text = _count!=1?_count.ToString():string.Empty;
		}
		/// <summary>
		/// This constructor leaves ui unset, but the Count setter writes to ui, so ui must be
		/// assigned before Count is set.
		/// </summary>
		public InventoryItem() {
		}
		public int Count {
			get {
				return this.count;
			}
			set {
				this.count = value;
				this.ui.countLabel.text = value != 1 ? value.ToString() : string.Empty;
			}
		}

		/// <summary>
		/// Items are ordered by type alone, so two stacks of the same type compare as 0 whatever
		/// their counts, and a null item sorts first.
		/// </summary>
		public int CompareTo(InventoryItem other)
		{
			if (other == null) return 1;
			
			return type.CompareTo(other.type);
		}
	}

	public class Inventory : MonoBehaviour {
		public List<InventoryItem> items = new List<InventoryItem>();
		InventoryItem selected;

		public int GetPluralItemCount(Items.ItemType type) {
			// Only plural items are counted, so stacks of 3 and 4 give 7; with no match the result
			// is 0.
			return items.FindAll(item => item.plural && item.type == type).Sum(item => item.Count);
		}

		public void OnSelectItem(InventoryItem item) {
			// The previous item is unselected first, so clicking the same item again clears its
			// highlight and then sets it again.
			if(selected != null) selected.ui.Unselect();
			selected = item;
			item.ui.Select();
		}
	}

	public class TorchInventoryItem : InventoryItem {
		public float torchTime = 10.0f;
		public float torchTimer = 10.0f;
		
		public TorchInventoryItem(Items.ItemType _type, int _count, bool _plural, Inventory playerInv) : base(_type, _count, _plural, playerInv) {
			// This runs after the base constructor and replaces both field initialisers with 120.
			torchTime = torchTimer = 2 * 60;
		}
	}
	
	public class CraftingIngredient {
		public Items.ItemType type;
		public UIItem ingredientUI;
		public int count;
		public int pos;
		public RectTransform parent;
		bool available = false;
		
		public CraftingIngredient(Items.ItemType _type, UIItem _ingrUI, int _count, int _pos, RectTransform _parent) {
			type = _type;
			ingredientUI = _ingrUI;
			count = _count;
			pos = _pos;
			parent = _parent;
			available = false;
			ingredientUI.sprite.sprite = Items.SpriteOfItem(_type);
			ingredientUI.selectable = false;
			ingredientUI.countLabel.text = _count.ToString();
			ingredientUI.background.color = new Color(1, 1, 1, 0.2f);
			// Only slots 0 and 1 are placed, at x 160 and 240 with y -50; other slots keep the
			// prefab's position.
			if(pos < 2) {
				ingredientUI.rtform.anchoredPosition = new Vector2(160 + 80 * pos, -50);
			}
		}

		public bool Check(Inventory inventory) {
			// If 2 are needed and 2 are held, the ingredient is available and its label turns
			// green.
			if(inventory.GetPluralItemCount(type) >= count)	 available = true;
			else available = false;
			ingredientUI.countLabel.color = available ? Color.green : Color.red;
			return available;
		}
		public void ResetUI() {
			ingredientUI.rtform.parent = parent;
			ingredientUI.rtform.localScale = Vector3.one;
			if(pos < 2) {
				ingredientUI.rtform.anchoredPosition = new Vector2(160 + 80 * pos, -50);
			}
		}
	}
	
	public class UIItem : MonoBehaviour {
		private bool _used = false, deleted = false;
		public RectTransform rtform;
		public Image background;
		public Image sprite;
		public Text countLabel;
		public InventoryItem selfInventoryItem;
		public Inventory playerInventory;
		public bool selectable;
		public bool used {
			set {
				this._used = value;
			}
			get { return this._used; }
		}
		public void OnSelect() {
			if(selectable && playerInventory != null) {
				playerInventory.OnSelectItem(this.selfInventoryItem);
			}
		}
		public void Unselect() {
			if (deleted)
				return;
			// Used items get a teal background and others a dark one; this is skipped after
			// Delete.
			background.color = _used?new Color(0, 0.5f, 0.5f, 0.78f):new Color(0, 0, 0, 0.78f);
		}
		public void Select() {
			background.color = new Color(0, 0.5f, 0, 0.78f);
		}
		
		public void Delete() {
			Destroy(this.gameObject);
			// The deleted flag stops any later Unselect from touching the destroyed object's
			// background.
			deleted = true;
		}
	}
}
