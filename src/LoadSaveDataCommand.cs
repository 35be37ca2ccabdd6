/// <summary>
/// Loads task data and the save file, then passes a long list of key names to
/// SaveDataManager.RegisterSaveEvent. The keys cover game settings, currencies and items, owned
/// staffs, masks, hats and outfits, player and device identity with session timestamps, and task
/// progress.
/// </summary>
public class LoadSaveDataCommand : AbstractCommand {
	public LoadSaveDataCommand() : base(null, null) {
	}

	public override void Execute() {
		UnityEngine.Debug.Log("LoadSaveDataCommand");
		// TaskManager loads its data before SaveDataManager.Load runs, and every key is registered
		// only after both loads.
		Singleton<TaskManager>.Instance.LoadTaskData();
		// Load returns a bool that only decides whether a log line is written; registration below
		// runs either way.
		if (Singleton<SaveDataManager>.Instance.Load()) {
			UnityEngine.Debug.Log("Savedata loaded!");
		}
		
		// END_GAME is the one key taken from the GameEvent constants. Every other key is a string
		// literal, so a misspelt key is not caught at compile time.
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent(GameEvent.END_GAME);
		// Coins and NEW_SCORE come first, then the Selected keys for house, hat, mask, outfit,
		// staff and world.
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("Coins");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("NEW_SCORE");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("SelectedHouse");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("SelectedHat");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("SelectedMask");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("SelectedOutfit");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("SelectedStaff");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("SelectedWorld");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("BricksEarned");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("NOT_GENUINE_POPUP_SHOWN");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("QUALITY_POPUP_SHOWN");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("MUSIC_ON");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("SFX_ON");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("SELECTED_LANGUAGE");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("HIGH_QUALITY");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("AUTHENTICATION_CANCELLED");
		// Down to SkillLimitDash the keys are plain names; the staff and wardrobe blocks below
		// instead end in an underscore.
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("Diamond");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("ItemNewPlayerPresent");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("ItemDoubleCoin");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("ItemMoreScore");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("ItemBeginDash");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("ItemRagePotion");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("SkillLimitDash");
		
		// Nine staff keys, each passed exactly as written with its trailing underscore; a key
		// written without the underscore would be a different string.
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("STAFF_DEFAULT_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("STAFF_IVORY_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("STAFF_EYE_OF_THE_FROG_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("STAFF_MAGICIAN_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("STAFF_OF_THE_FLASH_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("STAFF_CANDY_CANE_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("STAFF_FEATHERED_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("STAFF_BLIND_MANS_STICK_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("STAFF_LARGE_");
		
		// Six mask keys, then NONE_, six hat keys and six outfit keys, all ending in an underscore
		// like the staff keys.
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("MASK_DEFAULT_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("MASK_FEMALE_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("MASK_DUTCH_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("MASK_PRO_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("MASK_SMOKING_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("MASK_LEPRECHAUN_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("NONE_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("HAT_FEMALE_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("HAT_DUTCH_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("HAT_POINTY_ORANGE_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("HAT_PRO_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("HAT_SMOKING_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("HAT_LEPRECHAUN_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("OUTFIT_DEFAULT_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("OUTFIT_FEMALE_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("OUTFIT_DUTCH_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("OUTFIT_PRO_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("OUTFIT_SMOKING_");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("OUTFIT_LEPRECHAUN_");
		
		// Identity and session keys: player ids and nickname, device model, activation code and
		// four timestamps.
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("UUID");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("NICKNAME");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("RalmetorUDID");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("RalmetorAccountID");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("DeviceModel");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("ActivationTimeStamp");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("LoginTimeStamp");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("LastLogTimeStamp");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("LogoutTimeStamp");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("ActivationCode");
		
		// Task progress keys are registered last, after TaskManager has already loaded its data at
		// the top of this method.
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("TASK_REFRESH_TIME_STAMP");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("TASK_TODAY_SIGN");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("TASK_SIGN_REWARD_LEVEL");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("TASK_CATEGORY_ID");
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("TASK_ID");
	}
}
