/*
 * Tests the shop, wardrobe, staff and in-app purchase managers after booting only the vars, save
 * data, worlds and tutorials. The upgrade tests find an item in the Magic menu and buy it either
 * through a list row or directly, then check the level, Coins, CoinsSpent and the PURCHASE events.
 * Other tests equip an outfit or a staff and read the vars these set, or try a purchase with no
 * store data loaded.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	public ShopTests() { Engine.Reset(); }

	static VarManager Vars { get { return Singleton<VarManager>.Instance; } }

	/// <summary>
	/// Boot runs in this order; the shop, wardrobe and staff commands are run after it by each
	/// test.
	/// </summary>
	static void Boot()
	{
		new InitVarsCommand().Execute();
		new InitSaveDataCommand().Execute();
		new InitWorldsCommand().Execute();
		new InitTutorialsCommand().Execute();
	}

	static UpgradableShopItem BootShop(string varName)
	{
		Boot();
		new InitShopCommand().Execute();
		// The test expects exactly one upgradable item with this var name in the Magic menu.
		return Singleton<MenuManager>.Instance.GetMenuByName("Magic").menuItems.OfType<UpgradableShopItem>().Single(i => i.varName == varName);
	}

	[Fact]
	public void BuyingAnUpgradePickedInAShopColumnRaisesItsLevelAndChargesItsPrice()
	{
		UpgradableShopItem health = BootShop("UpgradableHealth");
		new InitResourcesCommand().Execute();
		var rowPrefab = new GameObject("ShopListItemUpgradable");
		rowPrefab.AddComponent<BuyableShopListItemRenderer>();
		// Builds the child paths the row renderer looks for. Find reuses an existing parent, so
		// Button/Normal and Button/Locked share one Button object.
		foreach (string path in new[] { "Button/Normal", "Button/Locked", "SelectGraphic/Normal", "SelectGraphic/Locked", "Content/Flags/New" })
		{
			Transform parent = rowPrefab.transform;
			foreach (string name in path.Split('/'))
			{
				Transform child = parent.Find(name) ?? new GameObject(name).transform;
				child.parent = parent;
				parent = child;
			}
		}
		Resources.Register("Menu/Shop/ShopListItemUpgradable", rowPrefab);
		var column = new GameObject("ShopList");
		column.AddComponent<UIRelativeTable>();
		var picked = new List<ShopListItemRenderer>();
		var updated = new List<ShopListItemRenderer>();
		column.AddComponent<ShopListRenderer>().OnItemSelect += picked.Add;
		column.GetComponent<ShopListRenderer>().OnItemUpdated += updated.Add;
		column.GetComponent<ShopListRenderer>().SetData(Singleton<MenuManager>.Instance.GetMenuByName("Magic"));
		// One frame lets the list build its rows from the menu.
		Engine.Frame();
		var row = column.GetComponentsInChildren<BuyableShopListItemRenderer>().Single(r => r.shopItem == health);
		var purchases = new List<object>();
		Singleton<EventManager>.Instance.AddEventListener(ShopEvent.PURCHASE, e => purchases.Add(e.data));
		Vars.SetVar<int>("Coins", 1500);

		// Clicking the row's Button fires OnItemSelect with that row.
		Assert.True(UICamera.Click(WBTools.FindChildByName(row.gameObject, "Button")));
		Assert.Equal(new[] { row }, picked);
		row.selected = true;
		Assert.True(health.seen);
		// The price is 1000, so the level goes from 0 to 1, Coins from 1500 to 500, and CoinsSpent
		// to 1000. OnItemUpdated fires for the row.
		row.BuyItem();
		Assert.Equal(1, Vars.GetVar<int>("UpgradableHealth"));
		Assert.Equal(500, Vars.GetVar<int>("Coins"));
		Assert.Equal(1000, Vars.GetVar<int>("CoinsSpent"));
		Assert.Equal(new object[] { "UpgradableHealth" }, purchases);
		Assert.Equal(new[] { row }, updated);
		// After the purchase, the test expects the Locked button graphic to be active.
		Assert.True(WBTools.FindChildByName(row.gameObject, "Button/Locked").activeSelf);
	}

	[Fact]
	public void BuyingAnUpgradeWithTooFewCoinsChangesNothing()
	{
		UpgradableShopItem health = BootShop("UpgradableHealth");
		// 999 is one coin short of the 1000 price, so the purchase changes nothing and dispatches
		// no event.
		Vars.SetVar<int>("Coins", 999);
		var purchases = new List<object>();
		Singleton<EventManager>.Instance.AddEventListener(ShopEvent.PURCHASE, e => purchases.Add(e.data));

		health.Buy();
		Assert.Equal(0, Vars.GetVar<int>("UpgradableHealth"));
		Assert.Equal(999, Vars.GetVar<int>("Coins"));
		Assert.Equal(0, Vars.GetVar<int>("CoinsSpent"));
		Assert.Empty(purchases);
	}

	[Fact]
	public void EquippingAnOutfitSetsSelectedOutfit()
	{
		Boot();
		new InitWardrobeCommand().Execute();
		Outfit female = Singleton<WardrobeManager>.Instance.outfits.Cast<Outfit>().Single(o => o.varName == "OUTFIT_FEMALE");
		var row = new GameObject("Row").AddComponent<SelectableShopListItemRenderer>();
		row.Init(female);

		row.EquipItem();
		Assert.Equal("OUTFIT_FEMALE", Vars.GetVar<string>("SelectedOutfit"));
		Assert.Same(female, Singleton<WardrobeManager>.Instance.selectedOutfit);
		Assert.True(female.equipped);
	}

	[Fact]
	public void EquippingAStaffGivesItsPerkAndTakesBackThePreviousOne()
	{
		Boot();
		new InitStaffsCommand().Execute();
		// The group holds an ArrayList, so its items are cast to Staff.
		Staff magician = ((System.Collections.ArrayList)Singleton<StaffManager>.Instance.staffGroups["STAFF_GROUP_SPECIAL"]).Cast<Staff>().Single(s => s.varName == "STAFF_MAGICIAN");

		// Selecting the magician staff sets AdditionalPowerupSlot to 1. Setting the SelectedStaff
		// var to another staff sets it back to 0 and sets that staff's ProhibitedInGameEventName.
		Singleton<StaffManager>.Instance.selectedStaff = magician;
		Assert.Equal(1, Vars.GetVar<int>("AdditionalPowerupSlot"));
		Vars.SetVar<string>("SelectedStaff", "STAFF_OF_THE_FLASH");
		Assert.Equal(0, Vars.GetVar<int>("AdditionalPowerupSlot"));
		Assert.Equal("EnemySpeedUp", Vars.GetVar<string>("ProhibitedInGameEventName"));
	}

	[Fact]
	public void AnInAppPurchaseFailsUnpaidAndLeavesItsVarUnset()
	{
		Boot();
		// The StoreKit object is made before the InAppPurchaseManager instance is read.
		new GameObject("StoreKitManager").AddComponent<StoreKitInAppPurchaseManager>();
		InAppPurchaseManager store = Singleton<InAppPurchaseManager>.Instance;
		var removeAds = new InAppPurchase(InAppPurchaseId.REMOVE_ADS, InAppPurchaseId.GROUP_GENERAL);
		store.implementation.RegisterInAppPurchase(removeAds);
		Engine.Frame();
		Assert.Same(removeAds, store.GetInAppPurchaseByProductId("wa_iap_remove_ads"));
		Assert.True(store.isAvailable);
		// Available but with no product data loaded, so the purchase below fails.
		Assert.False(store.dataLoaded);
		var failed = new List<object>();
		Singleton<EventManager>.Instance.AddEventListener(InAppPurchaseEvent.PURCHASE_FAILED, e => failed.Add(e.data));
		var results = new List<bool>();

		// The callback gets false, and PURCHASE_FAILED carries the product id. The item's var
		// stays unset and the item stays enabled.
		store.Purchase(removeAds.productId, 1, results.Add);
		Assert.Equal(new[] { false }, results);
		Assert.Equal(new object[] { "wa_iap_remove_ads" }, failed);
		Assert.False(Vars.GetVar<bool>("wa_iap_remove_ads"));
		Assert.True(removeAds.isEnabled);
	}
}
