/*
 * Xunit facts that drive inventory items, a crafting ingredient, item selection and animation
 * events through the stub engine and check labels, colours, layout and damage.
 */
using Survival;
using UnityEngine;
using Xunit;
using static Survival.Items.ItemType;

public class Tests {
	/// <summary>
	/// xUnit builds a new instance per fact, so each fact gets its own player inventory.
	/// </summary>
	readonly Inventory inventory = new GameObject("Player").AddComponent<Inventory>();

	InventoryItem Item(Items.ItemType type, int count, bool plural = true) => new InventoryItem(type, count, plural, inventory);

	[Fact]
	public void ItemsShowSpriteAndCountAndSortByType() {
		TorchInventoryItem torch = new TorchInventoryItem(Torch, 1, false, inventory);
		inventory.items.AddRange(new[] { torch, Item(Arrow, 0), Item(Wood, 2) });
		inventory.items.Sort();
		inventory.items[0].Count = 1;
		// Sorted by type: Wood, Torch, Arrow; a wood count of 1 and the singular torch show no
		// number, and an arrow stack of 0 shows 0.
		Assert.Equal(new[] { "Items/Wood ", "Items/Torch ", "Items/Arrow 0" }, inventory.items.ConvertAll(item => item.ui.sprite.sprite.name + " " + item.ui.countLabel.text));
		Assert.Equal((120f, 120f), (torch.torchTime, torch.torchTimer));
	}

	[Fact]
	public void IngredientShowsWhetherPluralItemsSuffice() {
		inventory.items.AddRange(new[] { Item(Wood, 2), Item(Wood, 5, false) });
		UIItem slot = Item(Stone, 1).ui;
		RectTransform panel = new GameObject("Recipe").AddComponent<RectTransform>(), rect = slot.rtform;
		CraftingIngredient ingredient = new CraftingIngredient(Wood, slot, 3, 1, panel);
		// Only the plural stack of 2 counts toward the 3 needed, not the singular 5, so the label
		// is red; at 3 it turns green.
		Assert.Equal((false, new Color(1, 0, 0, 1)), (ingredient.Check(inventory), slot.countLabel.color));
		inventory.items[0].Count = 3;
		Assert.Equal((true, new Color(0, 1, 0, 1)), (ingredient.Check(inventory), slot.countLabel.color));
		rect.anchoredPosition = new Vector2(0, 0);
		ingredient.ResetUI();
		Assert.Equal((panel, Vector3.one, new Vector2(240, -50)), (rect.parent, rect.localScale, rect.anchoredPosition));
	}

	[Fact]
	public void ClickSelectsAndUnselectsTheItemBefore() {
		UIItem used = Item(Torch, 1).ui, other = Item(Wood, 1).ui;
		used.used = true;
		used.OnSelect();
		other.OnSelect();
		Assert.Equal(new Color(0, 0.5f, 0.5f, 0.78f), used.background.color);
		used.OnSelect();
		Assert.Equal(new Color(0, 0, 0, 0.78f), other.background.color);
		used.Delete();
		used.selectable = false;
		other.OnSelect();
		used.OnSelect();
		// The deleted, unselectable item leaves other selected in green and is flagged destroyed.
		Assert.Equal((new Color(0, 0.5f, 0, 0.78f), other.background.color, true), (other.background.color, used.background.color, used.gameObject.destroyed));
	}

	[Fact]
	public void AnimationEventsHitTargetAndShootWhileArrowsLast() {
		GameObject model = new GameObject("Model");
		model.AddComponent<PlayerAnimatorListener>();
		model.SendMessage("HitTarget");
		Target target = inventory.gameObject.AddComponent<PlayerController>().target = new GameObject("Wolf").AddComponent<Target>();
		inventory.items.Add(Item(Arrow, 1));
		model.SendMessage("HitTarget");
		model.SendMessage("BowShot");
		model.SendMessage("BowShot");
		// 100 less a hit of 10 and an arrow shot of 10 gives 80; the second shot finds no arrow
		// left.
		Assert.Equal((80f, 0), (target.health, inventory.items[0].Count));
	}
}
