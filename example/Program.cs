/*
 * Sets up a player with an inventory, a controller aimed at a wolf and an animated model, then
 * stocks arrows, wood and a torch. It checks whether the wood covers an ingredient of four,
 * selects the first item, fires the hit and bow-shot events and prints the results.
 */
using Survival;
using UnityEngine;
using static Survival.Items.ItemType;

// Plays the engine's part and prints what the scripts did.
GameObject player = new GameObject("Player"), model = new GameObject("Model");
Inventory inventory = player.AddComponent<Inventory>();
Target wolf = player.AddComponent<PlayerController>().target = new GameObject("Wolf").AddComponent<Target>();
model.AddComponent<Animator>();
model.AddComponent<PlayerAnimatorListener>();
// The stub never calls Start itself, so the program sends it.
model.SendMessage("Start");
inventory.items.AddRange(new[] { new InventoryItem(Arrow, 3, true, inventory), new InventoryItem(Wood, 3, true, inventory), new TorchInventoryItem(Torch, 1, false, inventory) });
inventory.items.Sort();
UIItem slot = Object.Instantiate(Resources.Load<GameObject>("Inventory/InventoryItem")).GetComponent<UIItem>();
new CraftingIngredient(Wood, slot, 4, 0, null).Check(inventory);
inventory.items[0].ui.OnSelect();
model.SendMessage("HitTarget");
model.SendMessage("BowShot");
inventory.items.ForEach(item => System.Console.WriteLine($"{item.type} '{item.ui.countLabel.text}' {item.ui.background.color}"));
System.Console.WriteLine($"4 Wood to craft: {slot.countLabel.color}; wolf health {wolf.health}");
