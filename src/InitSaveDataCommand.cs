/// <summary>
/// Sets up a fresh save store and declares the keys it will hold. Execute first gives
/// SaveDataManager a new SaveFile and calls Init, then registers 87 keys one by one. The keys cover
/// currency and progress counters, the Upgradable levels, current selections, wardrobe and staff
/// entries, tasks, and account and timestamp values. Several of these keys are also used by
/// InitStatisticsCommand and InitTutorialsCommand, such as the Upgradable names and SelectedWorld.
/// Those commands refer to the keys by the same literal strings, so renaming a key here means
/// changing those strings too.
/// </summary>
public class InitSaveDataCommand : AbstractCommand
{
    public InitSaveDataCommand() : base(null, null)
    {
    }

    public override void Execute()
    {
        // The new SaveFile is assigned before Init and before any RegisterVar call, so all of the
        // setup below runs with this fresh instance in place.
        SaveDataManager.Instance.saveData = new SaveFile();
        SaveDataManager.Instance.Init();
        // Each key is passed as a literal string and nothing here checks it against other code, so
        // a typo only shows up where the key is later looked up.
        SaveDataManager.Instance.RegisterVar("Coins");
        SaveDataManager.Instance.RegisterVar("CoinsEarnedForLevelUp");
        SaveDataManager.Instance.RegisterVar("BricksEarned");
        SaveDataManager.Instance.RegisterVar("CoinsSpent");
        SaveDataManager.Instance.RegisterVar("CoinsPurchased");
        SaveDataManager.Instance.RegisterVar("UpgradableLongBricks");
        SaveDataManager.Instance.RegisterVar("UpgradableStabilize");
        SaveDataManager.Instance.RegisterVar("UpgradableMiniBase");
        SaveDataManager.Instance.RegisterVar("UpgradableGoldenBricks");
        SaveDataManager.Instance.RegisterVar("UpgradableHealth");
        SaveDataManager.Instance.RegisterVar("UpgradableMana");
        SaveDataManager.Instance.RegisterVar("SelectedHouse");
        SaveDataManager.Instance.RegisterVar("SelectedHat");
        SaveDataManager.Instance.RegisterVar("SelectedMask");
        SaveDataManager.Instance.RegisterVar("SelectedOutfit");
        SaveDataManager.Instance.RegisterVar("SelectedStaff");
        SaveDataManager.Instance.RegisterVar("SelectedWorld");
        // SelectedWorld, registered just above, is the key the tutorial conditions in
        // InitTutorialsCommand compare against "WORLD_1" through "WORLD_6".
        SaveDataManager.Instance.RegisterVar("MissionLevel");
        SaveDataManager.Instance.RegisterVar("LikedOnFacebook");
        SaveDataManager.Instance.RegisterVar("FollowedOnTwitter");
        SaveDataManager.Instance.RegisterVar("PURCHASED_IAP");
        SaveDataManager.Instance.RegisterVar("RESTORED_SAVE_DATA");
        SaveDataManager.Instance.RegisterVar("RESTORED_SAVE_DATA_WORLD_UNLOCK");
        SaveDataManager.Instance.RegisterVar("SELECTED_LANGUAGE");
        SaveDataManager.Instance.RegisterVar("LAST_LANGUAGE_UPDATE");
        SaveDataManager.Instance.RegisterVar("HIGH_QUALITY");
        SaveDataManager.Instance.RegisterVar("NOT_GENUINE_POPUP_SHOWN");
        SaveDataManager.Instance.RegisterVar("QUALITY_POPUP_SHOWN");
        SaveDataManager.Instance.RegisterVar("AUTHENTICATION_CANCELLED");
        SaveDataManager.Instance.RegisterVar("NEW_SCORE");
        SaveDataManager.Instance.RegisterVar("VITALITY");
        SaveDataManager.Instance.RegisterVar("DEC_VITALITY_TIME");
        SaveDataManager.Instance.RegisterVar("RANK_PHOTO");
        SaveDataManager.Instance.RegisterVar("Diamond");
        SaveDataManager.Instance.RegisterVar("ItemNewPlayerPresent");
        SaveDataManager.Instance.RegisterVar("ItemDoubleCoin");
        SaveDataManager.Instance.RegisterVar("ItemMoreScore");
        SaveDataManager.Instance.RegisterVar("ItemBeginDash");
        SaveDataManager.Instance.RegisterVar("ItemRagePotion");
        SaveDataManager.Instance.RegisterVar("SkillLimitDash");
        // These nine keys are the staff ids from InitStaffsCommand, in the same order, each with
        // an underscore appended. A new staff there would need a matching entry here.
        SaveDataManager.Instance.RegisterVar("STAFF_DEFAULT_");
        SaveDataManager.Instance.RegisterVar("STAFF_IVORY_");
        SaveDataManager.Instance.RegisterVar("STAFF_EYE_OF_THE_FROG_");
        SaveDataManager.Instance.RegisterVar("STAFF_MAGICIAN_");
        SaveDataManager.Instance.RegisterVar("STAFF_OF_THE_FLASH_");
        SaveDataManager.Instance.RegisterVar("STAFF_CANDY_CANE_");
        SaveDataManager.Instance.RegisterVar("STAFF_FEATHERED_");
        SaveDataManager.Instance.RegisterVar("STAFF_BLIND_MANS_STICK_");
        SaveDataManager.Instance.RegisterVar("STAFF_LARGE_");
        // The mask, hat and outfit keys follow the same trailing-underscore form as the staff
        // keys. NONE_ sits among the hat keys without a HAT_ prefix.
        SaveDataManager.Instance.RegisterVar("MASK_DEFAULT_");
        SaveDataManager.Instance.RegisterVar("MASK_FEMALE_");
        SaveDataManager.Instance.RegisterVar("MASK_DUTCH_");
        SaveDataManager.Instance.RegisterVar("MASK_PRO_");
        SaveDataManager.Instance.RegisterVar("MASK_SMOKING_");
        SaveDataManager.Instance.RegisterVar("MASK_LEPRECHAUN_");
        SaveDataManager.Instance.RegisterVar("NONE_");
        SaveDataManager.Instance.RegisterVar("HAT_FEMALE_");
        SaveDataManager.Instance.RegisterVar("HAT_DUTCH_");
        SaveDataManager.Instance.RegisterVar("HAT_POINTY_ORANGE_");
        SaveDataManager.Instance.RegisterVar("HAT_PRO_");
        SaveDataManager.Instance.RegisterVar("HAT_SMOKING_");
        SaveDataManager.Instance.RegisterVar("HAT_LEPRECHAUN_");
        SaveDataManager.Instance.RegisterVar("OUTFIT_DEFAULT_");
        SaveDataManager.Instance.RegisterVar("OUTFIT_FEMALE_");
        SaveDataManager.Instance.RegisterVar("OUTFIT_DUTCH_");
        SaveDataManager.Instance.RegisterVar("OUTFIT_PRO_");
        SaveDataManager.Instance.RegisterVar("OUTFIT_SMOKING_");
        SaveDataManager.Instance.RegisterVar("OUTFIT_LEPRECHAUN_");
        // The remaining keys cover identity, task and login timestamp values. They are registered
        // in the same way as the gameplay keys above.
        SaveDataManager.Instance.RegisterVar("UUID");
        SaveDataManager.Instance.RegisterVar("NICKNAME");
        SaveDataManager.Instance.RegisterVar("TASK_PLAY_TIME");
        SaveDataManager.Instance.RegisterVar("TASK_REFRESH_TIME_STAMP");
        SaveDataManager.Instance.RegisterVar("TASK_TODAY_SIGN");
        SaveDataManager.Instance.RegisterVar("TASK_SIGN_REWARD_LEVEL");
        SaveDataManager.Instance.RegisterVar("TASK_CATEGORY_ID");
        SaveDataManager.Instance.RegisterVar("TASK_ID");
        SaveDataManager.Instance.RegisterVar("FIRST_OPEN_RANKING_LIST");
        SaveDataManager.Instance.RegisterVar("RalmetorUDID");
        SaveDataManager.Instance.RegisterVar("RalmetorAccountID");
        SaveDataManager.Instance.RegisterVar("DeviceModel");
        SaveDataManager.Instance.RegisterVar("ActivationTimeStamp");
        SaveDataManager.Instance.RegisterVar("LoginTimeStamp");
        SaveDataManager.Instance.RegisterVar("LastLogTimeStamp");
        SaveDataManager.Instance.RegisterVar("LogoutTimeStamp");
        SaveDataManager.Instance.RegisterVar("ActivationCode");
        SaveDataManager.Instance.RegisterVar("HaveNewMaxScore");
        SaveDataManager.Instance.RegisterVar("NewMaxScoreLogInfo");
    }
}
