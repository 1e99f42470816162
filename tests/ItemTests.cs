/*
 * Tests the item layer: item instances built from base items, buildable and recipe settings,
 * multi-item costs, the player inventory and the cost row UI. Base items are looked up by name or
 * index through ItemManager, so each test relies on those names being known to the engine test
 * setup. Tests that need an inventory build a fresh session and player through Inventory and then
 * check counts against what was added there. The cost row test also drives the UI through real
 * frames before and after showing costs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ItemTests : EngineTest
{
	static Item_Base Item(string name) => ItemManager.GetItemByName(name);

	/// <summary>
	/// Calls Network before Player, then adds each (name, amount) pair in order to that new
	/// player's inventory. Repeated names stack, so ("Rope", 3) and ("Rope", 2) give a count of 5.
	/// </summary>
	static PlayerInventory Inventory(params (string name, int amount)[] items)
	{
		Network();
		Network_Player player = Player();
		foreach ((string name, int amount) in items)
		{
			player.Inventory.AddItem(name, amount);
		}
		return player.Inventory;
	}

	[Fact]
	public void ItemInstanceCopiesTheBaseItemAndClamps()
	{
		Item_Base machete = Item("Machete");
		// Amount 3 and uses 40 give UsesInStack 240 and NormalizedUses 0.4. This fits the 100-use
		// maximum seen after SetUsesToMax, with stack uses computed as (3 - 1) * 100 + 40.
		ItemInstance instance = new ItemInstance(machete, 3, 40);
		Assert.Equal((machete.UniqueIndex, "Machete"), (instance.UniqueIndex, instance.UniqueName));
		Assert.NotSame(machete.settings_Inventory, instance.settings_Inventory);
		Assert.NotSame(machete.settings_recipe, instance.settings_recipe);
		Assert.Equal(240, instance.UsesInStack);
		Assert.Equal(0.4f, instance.NormalizedUses);
		// Uses above the maximum still report HasMaxUses. A negative amount clamps to 0 and leaves
		// uses settable.
		instance.Uses = 500;
		Assert.True(instance.HasMaxUses);
		instance.Amount = -5;
		instance.Uses = 7;
		Assert.Equal((0, 7), (instance.Amount, instance.Uses));
		instance.SetUsesToMax();
		Assert.Equal(100, instance.Uses);
		Assert.True(instance.Valid);
		Assert.False(new ItemInstance().Valid);
		// The clone must own its own settings: renaming the clone's display name must leave the
		// original untouched.
		ItemInstance clone = instance.Clone();
		clone.settings_Inventory.DisplayName = "Renamed";
		Assert.NotEqual("Renamed", instance.settings_Inventory.DisplayName);
		Assert.Equal(instance.UniqueName, clone.UniqueName);
	}

	[Fact]
	public void BuildableSettingsPickPrefabsAndUpgrades()
	{
		Block floor = new GameObject("floor").AddComponent<Block>();
		Block ceiling = new GameObject("ceiling").AddComponent<Block>();
		ceiling.dpsType = DPS.Ceiling;
		ItemInstance_Buildable buildable = new ItemInstance_Buildable(ceiling, false, false, false);
		// Sets the private prefab array directly, with the ceiling block at index 0. Indexes 2 and
		// -1 fall outside the array and return null.
		Set(buildable, "blockPrefabs", new[] { ceiling, floor });
		Assert.Same(ceiling, buildable.GetBlockPrefab(0));
		Assert.Null(buildable.GetBlockPrefab(2));
		Assert.Null(buildable.GetBlockPrefab(-1));
		// By DPS type, GoldSnapping and FloorAndCeiling resolve to the ceiling prefab and Floor
		// resolves to the floor one. A buildable holding only a floor has nothing for Ceiling, and
		// a null block has no buildable prefabs.
		Assert.Same(ceiling, buildable.GetBlockPrefab(DPS.GoldSnapping));
		Assert.Same(floor, buildable.GetBlockPrefab(DPS.Floor));
		Assert.Same(ceiling, buildable.GetBlockPrefab(DPS.FloorAndCeiling));
		Assert.Null(new ItemInstance_Buildable(floor, false, false, false).GetBlockPrefab(DPS.Ceiling));
		Assert.True(buildable.HasBuildablePrefabs);
		Assert.False(new ItemInstance_Buildable(null, false, false, false).HasBuildablePrefabs);

		ItemInstance_Buildable.Upgrade upgrade = new ItemInstance_Buildable.Upgrade { woodVersion = Item("Plank"), thatchVersion = Item("Thatch"), tier3Version = Item("Scrap") };
		// Each of the three fixed item indexes maps to one upgrade field in turn. Any other item,
		// such as Stone, maps to null.
		Assert.Same(Item("Plank"), upgrade.GetNewItemFromUpgradeItem(ItemManager.GetItemByIndex(546)));
		Assert.Same(Item("Thatch"), upgrade.GetNewItemFromUpgradeItem(ItemManager.GetItemByIndex(547)));
		Assert.Same(Item("Scrap"), upgrade.GetNewItemFromUpgradeItem(ItemManager.GetItemByIndex(548)));
		Assert.Null(upgrade.GetNewItemFromUpgradeItem(Item("Stone")));
	}

	[Fact]
	public void RecipeChecksLearningCostBlueprintsAndSubCategories()
	{
		// The recipe cannot be crafted as constructed; setting Learned is what turns CanCraft on.
		ItemInstance_Recipe recipe = new ItemInstance_Recipe(CraftingCategory.Nothing, true, false, "Tools", 0);
		Assert.False(recipe.CanCraft);
		recipe.Learned = true;
		Assert.True(recipe.CanCraft);
		// One cost accepts Plank or Scrap with a total of 5. Accepted items are summed: 2 + 2 = 4
		// falls short, and one more Scrap reaches 5.
		recipe.NewCost = new[] { new CostMultiple(new[] { Item("Plank"), Item("Scrap") }, 5) };
		PlayerInventory inventory = Inventory(("Plank", 2), ("Scrap", 2));
		Assert.False(recipe.HasEnoughResourcesToCraft(inventory));
		inventory.AddItem("Scrap", 1);
		Assert.True(recipe.HasEnoughResourcesToCraft(inventory));

		// Blueprint_Item's recipe lists index 2000. A recipe without blueprints returns null
		// rather than an empty list.
		Assert.Equal(new List<int> { 2000 }, Item("Blueprint_Item").settings_recipe.GetBlueprintItemIndexes());
		Assert.Null(recipe.GetBlueprintItemIndexes());

		// A null entry in skins makes SetSkinsBase print a warning, but the non-null Hat_Chef
		// still receives Hat_Pilot as its base skin.
		Set(recipe, "skins", new[] { Item("Hat_Chef"), null });
		Assert.Contains("has skins that is null", Output(() => recipe.SetSkinsBase(Item("Hat_Pilot"))));
		Assert.Same(Item("Hat_Pilot"), Item("Hat_Chef").settings_recipe.baseSkinItem);

		// "Tools" counts as a visible subcategory, "Unnamed" as a hidden one, and an empty string
		// as no subcategory.
		Assert.True(recipe.HasSubCategory);
		Assert.False(recipe.HasHiddenSubCategory);
		Assert.True(new ItemInstance_Recipe(CraftingCategory.Nothing, false, false, "Unnamed", 0).HasHiddenSubCategory);
		Assert.False(new ItemInstance_Recipe(CraftingCategory.Nothing, false, false, "", 0).HasSubCategory);
	}

	[Fact]
	public void CostsMatchByIndexAndSumAcceptedItems()
	{
		// A null in the accepted items is tolerated. 1 Plank + 2 Scrap = 3 is below 4, and one
		// more Plank reaches 4.
		CostMultiple cost = new CostMultiple(new[] { Item("Plank"), null, Item("Scrap") }, 4);
		Assert.True(new CostMultiple(new[] { Item("Plank") }, 1).ContainsItem(Item("Plank")));
		Assert.False(new CostMultiple(new[] { Item("Plank") }, 1).ContainsItem(Item("Scrap")));
		PlayerInventory inventory = Inventory(("Plank", 1), ("Scrap", 2));
		Assert.False(cost.HasEnoughInInventory(inventory));
		inventory.AddItem("Plank", 1);
		Assert.True(cost.HasEnoughInInventory(inventory));
	}

	[Fact]
	public void InventoryCountsAddsRemovesAndEquips()
	{
		PlayerInventory inventory = Inventory(("Rope", 3), ("Nail", 2), ("Rope", 2));
		Assert.Equal(5, inventory.GetItemCount("Rope"));
		// An unknown name is reported in the output and adds nothing.
		Assert.Contains("No item is named Gold", Output(() => inventory.AddItem("Gold", 1)));
		Assert.Equal(0, inventory.GetItemCount("Gold"));
		// After all 5 Rope are removed, the selected hotbar slot is empty. The next item added,
		// Bow, lands there, and AddItemAndEquip leaves exactly one equipment slot, holding
		// HeadLight.
		inventory.RemoveItem("Rope", 5);
		Assert.Equal(0, inventory.GetItemCount(Item("Rope")));
		Assert.False(inventory.GetSelectedHotbarSlot().HasValidItemInstance());
		inventory.AddItem("Bow", 1);
		Assert.Equal("Bow", inventory.GetSelectedHotbarSlot().itemInstance.UniqueName);
		inventory.AddItemAndEquip("HeadLight");
		Assert.Equal("HeadLight", Assert.Single(inventory.equipmentSlots).itemInstance.UniqueName);
	}

	[Fact]
	public void CostCollectionShowsCostsAgainstTheInventory()
	{
		GameObject prefab = new GameObject("box", typeof(RectTransform), typeof(BuildingUI_CostBox));
		PlayerInventory inventory = Inventory(("Plank", 3), ("Nail", 1));
		ComponentManager<PlayerInventory>.Value = null;
		CostCollection row = Make<CostCollection>("row", c =>
		{
			c.costBoxPrefab = prefab.GetComponent<BuildingUI_CostBox>();
			c.prefabSizeDelta = new Vector2(40f, 40f);
		});
		// Waits one frame so the row finishes starting up before ShowCost.
		Frames(1);
		// The inventory holds Plank 3 and Nail 1. Plank 2 is met and Nail 2 is not, so only Nail
		// is required and the row fails; incrementing Nail by 1 meets it.
		row.ShowCost(new List<Cost> { new Cost(Item("Plank"), 2), new Cost(Item("Nail"), 2) });
		Assert.Equal(2, row.transform.childCount);
		Assert.Equal(40f, row.costBoxes[1].GetComponent<RectTransform>().sizeDelta.x);
		Assert.False(row.MeetsRequirements());
		Assert.False(row.RequiresItem(Item("Plank")));
		Assert.True(row.RequiresItem(Item("Nail")));
		row.IncrementItem("Nail", 1);
		Assert.True(row.MeetsRequirements());
		// Raising Plank's requirement to 4 fails the row until its shown amount is also set to 4.
		row.SetRequiredAmount("Plank", 4);
		Assert.False(row.MeetsRequirements());
		row.SetAmount("Plank", 4);
		Assert.True(row.MeetsRequirements());
		row.SetRadial("Plank", 0.5f);
		Assert.Equal(0.5f, Get<float>(row.costBoxes[0], "radialFill"));

		// Showing a single cost hides the second box instead of destroying it, and Nail 5 is
		// unmet.
		row.ShowCost(new Cost(Item("Nail"), 5));
		Assert.False(row.costBoxes[1].gameObject.activeSelf);
		Assert.False(row.MeetsRequirements());
		// Three costs grow the box list to three, reusing the earlier boxes. The zero-amount Bow
		// box is active, and the row meets its requirements.
		row.ShowCost(new[] { new CostMultiple(new[] { Item("Plank"), Item("Nail") }, 4), new CostMultiple(new[] { Item("Bow") }, 0), new CostMultiple(new[] { Item("Nail") }, 1) });
		Assert.Equal(3, row.costBoxes.Count);
		Assert.True(row.costBoxes[1].gameObject.activeSelf);
		Assert.True(row.MeetsRequirements());
	}
}
