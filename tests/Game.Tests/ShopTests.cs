using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	public ShopTests() { Engine.Reset(); }

	static VarManager Vars { get { return Singleton<VarManager>.Instance; } }

	static void Boot()
	{
		new InitVarsCommand().Execute();
		new InitSaveDataCommand().Execute();
		foreach (string w in new[]{"WORLD_1","WORLD_2","WORLD_3","WORLD_4","WORLD_5"}) Vars.RegisterVar(new VarData<int>(w, 0));
	}

	static UpgradableShopItem BootShop(string varName)
	{
		Boot();
		Vars.RegisterVar(new VarData<bool>("TUTORIAL_MANA", false));
		new InitShopCommand().Execute();
		return Singleton<MenuManager>.Instance.GetMenuByName("Magic").menuItems.OfType<UpgradableShopItem>().Single(i => i.varName == varName);
	}

	[Fact]
	public void BuyingAnUpgradeWithEnoughCoinsRaisesItsLevelAndChargesItsPrice()
	{
		UpgradableShopItem health = BootShop("UpgradableHealth");
		var purchases = new List<object>();
		Singleton<EventManager>.Instance.AddEventListener(ShopEvent.PURCHASE, e => purchases.Add(e.data));
		Vars.SetVar<int>("Coins", 1500);
		var row = new GameObject("Row").AddComponent<BuyableShopListItemRenderer>();
		row.Init(health);

		row.BuyItem();
		Assert.Equal(1, Vars.GetVar<int>("UpgradableHealth"));
		Assert.Equal(500, Vars.GetVar<int>("Coins"));
		Assert.Equal(1000, Vars.GetVar<int>("CoinsSpent"));
		Assert.Equal(new object[] { "UpgradableHealth" }, purchases);
		Assert.Equal(5000, health.GetPrice());
	}

	[Fact]
	public void BuyingAnUpgradeWithTooFewCoinsChangesNothing()
	{
		UpgradableShopItem health = BootShop("UpgradableHealth");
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
		Staff magician = ((System.Collections.ArrayList)Singleton<StaffManager>.Instance.staffGroups["STAFF_GROUP_SPECIAL"]).Cast<Staff>().Single(s => s.varName == "STAFF_MAGICIAN");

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
		new GameObject("StoreKitManager").AddComponent<StoreKitInAppPurchaseManager>();
		InAppPurchaseManager store = Singleton<InAppPurchaseManager>.Instance;
		var removeAds = new InAppPurchase(InAppPurchaseId.REMOVE_ADS, InAppPurchaseId.GROUP_GENERAL);
		store.implementation.RegisterInAppPurchase(removeAds);
		Engine.Frame();
		Assert.Same(removeAds, store.GetInAppPurchaseByProductId("wa_iap_remove_ads"));
		Assert.True(store.isAvailable);
		Assert.False(store.dataLoaded);
		var failed = new List<object>();
		Singleton<EventManager>.Instance.AddEventListener(InAppPurchaseEvent.PURCHASE_FAILED, e => failed.Add(e.data));
		var results = new List<bool>();

		store.Purchase(removeAds.productId, 1, results.Add);
		Assert.Equal(new[] { false }, results);
		Assert.Equal(new object[] { "wa_iap_remove_ads" }, failed);
		Assert.False(Vars.GetVar<bool>("wa_iap_remove_ads"));
		Assert.True(removeAds.isEnabled);
	}
}
