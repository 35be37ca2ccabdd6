/// <summary>
/// Fills the shared ResourceManager with a table of string keys and asset paths, one
/// RegisterResource call per entry, covering menu rows, icons, enemies, effects, houses, wizard
/// animation sets, fonts and dialogs. The constructor passes null for both base-class arguments and
/// the class holds no fields, so all of its work happens in Execute, which fetches
/// Singleton&lt;ResourceManager&gt;.Instance afresh for each call. Keys are plain strings that
/// follow suffix patterns such as _ICON, _ANIMATION, _ROOF, _IN_GAME and EVENT_NAME, and a few are
/// built by concatenation, so a key written elsewhere has to match the text produced here exactly.
/// Several keys point at the same path, so one asset can be reached under more than one name.
/// </summary>
public class InitResourcesCommand : AbstractCommand
{
	/// <summary>
	/// Both base constructor arguments are null; this command takes no input and keeps nothing
	/// between calls.
	/// </summary>
	public InitResourcesCommand() : base(null, null)
	{
	}

	/// <summary>
	/// Makes one RegisterResource call per entry, each passing the lookup key first and the path
	/// second. No call uses the result of another and nothing is returned or checked, so whatever
	/// happens on a bad path or a repeated key is decided inside ResourceManager, not here.
	/// </summary>
	public override void Execute()
	{
		// Keys mix naming styles, as with SHOP_SPACER next to UpgradableShopItem, so copy a key
		// exactly as written rather than normalising its case or underscores.
		Singleton<ResourceManager>.Instance.RegisterResource("SHOP_SPACER", "Menu/Shop/ShopSpacer");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableShopItem", "Menu/Shop/ShopListItemUpgradable");
		// UpgradableMana gets its own list-item file, separate from the generic UpgradableShopItem
		// row; the same base name comes back further down as UpgradableMana_ICON.
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableMana", "Menu/Shop/ShopListItemUpgradableMana");
		Singleton<ResourceManager>.Instance.RegisterResource("SelectableBuyShopItem", "Menu/Shop/ShopListItemSelectable");

		// Eight divider entries, each key equal to the last segment of its path, e.g. key
		// RedSlimDivider with path Menu/Dividers/RedSlimDivider; a new colour follows the same
		// pattern.
		Singleton<ResourceManager>.Instance.RegisterResource("GreenDivider", "Menu/Dividers/GreenDivider");
		Singleton<ResourceManager>.Instance.RegisterResource("RedDivider", "Menu/Dividers/RedDivider");
		Singleton<ResourceManager>.Instance.RegisterResource("RedSlimDivider", "Menu/Dividers/RedSlimDivider");
		Singleton<ResourceManager>.Instance.RegisterResource("RedLargeDivider", "Menu/Dividers/RedLargeDivider");
		Singleton<ResourceManager>.Instance.RegisterResource("OrangeDivider", "Menu/Dividers/OrangeDivider");
		Singleton<ResourceManager>.Instance.RegisterResource("YellowDivider", "Menu/Dividers/YellowDivider");
		Singleton<ResourceManager>.Instance.RegisterResource("BlueDivider", "Menu/Dividers/BlueDivider");
		Singleton<ResourceManager>.Instance.RegisterResource("BlackDivider", "Menu/Dividers/BlackDivider");

		Singleton<ResourceManager>.Instance.RegisterResource("SubMenuWithScrollbar", "Menu/SubMenuWithScrollbar");

		Singleton<ResourceManager>.Instance.RegisterResource("TextItem", "Menu/Text/TextItem");
		Singleton<ResourceManager>.Instance.RegisterResource("ColoredTextItem", "Menu/Text/ColoredTextItem");

		// Key and file names diverge here, as with ActiveMission pointing at MissionItem, so trace
		// a lookup by its key, not by the file name.
		Singleton<ResourceManager>.Instance.RegisterResource("ActiveMission", "Menu/MissionItem");
		Singleton<ResourceManager>.Instance.RegisterResource("NoActiveMissions", "Menu/NoActiveMissionsItem");

		// The key BricksEarned points at the diploma asset itself, while the DIPLOMA_BACKGROUND
		// keys further down point at separate DiplomaBackground files in the same folder.
		Singleton<ResourceManager>.Instance.RegisterResource("BricksEarned", "Menu/Diploma/Diploma");

		// Leaderboard pieces come as item, spinner, body, bottom and top entries, all under
		// Menu/Leaderboard.
		Singleton<ResourceManager>.Instance.RegisterResource("LeaderboardItem", "Menu/Leaderboard/LeaderboardItem");
		Singleton<ResourceManager>.Instance.RegisterResource("LeaderboardSpinner", "Menu/Leaderboard/LeaderboardSpinner");
		Singleton<ResourceManager>.Instance.RegisterResource("Leaderboard", "Menu/Leaderboard/Leaderboard");
		Singleton<ResourceManager>.Instance.RegisterResource("LeaderboardBottom", "Menu/Leaderboard/LeaderboardBottom");
		Singleton<ResourceManager>.Instance.RegisterResource("LeaderboardTop", "Menu/Leaderboard/LeaderboardTop");
		// GameCenterButton loads a file named GPSLeaderboardButton; Gamecenter_ICON further down
		// shows the same split between key and file name.
		Singleton<ResourceManager>.Instance.RegisterResource("GameCenterButton", "Menu/Leaderboard/GPSLeaderboardButton");

		Singleton<ResourceManager>.Instance.RegisterResource("StatisticsItem", "Menu/Statistics/StatisticsItem");
		Singleton<ResourceManager>.Instance.RegisterResource("StatisticsTop", "Menu/Statistics/StatisticsTop");
		Singleton<ResourceManager>.Instance.RegisterResource("StatisticsBottom", "Menu/Statistics/StatisticsBottom");
		// StatisticsReset loads a file named ShopItemReset from the Statistics folder, so this
		// key's path does not echo its key.
		Singleton<ResourceManager>.Instance.RegisterResource("StatisticsReset", "Menu/Statistics/ShopItemReset");

		Singleton<ResourceManager>.Instance.RegisterResource("SelectLanguage", "Menu/Language/ShopItemLanguage");
		Singleton<ResourceManager>.Instance.RegisterResource("MenuItemModifyNickname", "Menu/MenuitemModifyNickname");

		// The four social and rating rows use bare names as keys, and each has a twin with _ICON
		// appended in the icon block, e.g. Facebook and Facebook_ICON.
		Singleton<ResourceManager>.Instance.RegisterResource("Facebook", "Menu/DranoTro/ShopItemFacebook");
		Singleton<ResourceManager>.Instance.RegisterResource("Twitter", "Menu/DranoTro/ShopItemTwitter");
		Singleton<ResourceManager>.Instance.RegisterResource("Gamecenter", "Menu/DranoTro/ShopItemGameCenter");
		Singleton<ResourceManager>.Instance.RegisterResource("RateUs", "Menu/DranoTro/ShopItemRateUs");

		Singleton<ResourceManager>.Instance.RegisterResource("Quality", "Menu/Settings/ShopItemQuality");

		Singleton<ResourceManager>.Instance.RegisterResource("WorldItemList", "Menu/World/WorldItemList");
		Singleton<ResourceManager>.Instance.RegisterResource("WorldUnlockItem", "Menu/World/WorldUnlockItem");
		Singleton<ResourceManager>.Instance.RegisterResource("WorldScoreBoard", "Menu/World/WorldScoreBoard");

		// SHOP_LIST is registered after the row entries above; since this method never reads an
		// entry back, moving lines inside it changes no lookup result made after it finishes.
		Singleton<ResourceManager>.Instance.RegisterResource("SHOP_LIST", "Menu/Shop/ShopListRenderer");

		Singleton<ResourceManager>.Instance.RegisterResource("InAppPurchaseRemoveAdsShopItem", "Menu/RemoveAdsTopItem");

		// Icons for upgradable items take the shop base name plus _ICON; the same base names
		// reappear with _IN_GAME and with PowerUp._BUTTON appended further down.
		// UpgradableHealth_ICON loads a file named ExtraLifeIcon.
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableStabilize_ICON", "Icon/StabilizeIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableLongBricks_ICON", "Icon/LongBrickIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableMiniBase_ICON", "Icon/MiniBaseIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableGoldenBricks_ICON", "Icon/GoldenBrickIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableHealth_ICON", "Icon/ExtraLifeIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableMana_ICON", "Icon/ManaIcon");
		
		// MISSION_ICON loads a file named AchievementIcon.
		Singleton<ResourceManager>.Instance.RegisterResource("MISSION_ICON", "Icon/AchievementIcon");

		// Seven outfit icons; the same upper-case stems come back with _ANIMATION in the wizard
		// block. The LEGENDARY key loads a file named Gold here, while its animation key below
		// loads a file named Legendary.
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_DEFAULT_ICON", "Icon/Outfits/OutfitDefaultIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_FEMALE_ICON", "Icon/Outfits/OutfitFemaleIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_DUTCH_ICON", "Icon/Outfits/OutfitDutchIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_PRO_ICON", "Icon/Outfits/OutfitProIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_LEPRECHAUN_ICON", "Icon/Outfits/OutfitLeprechaunIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_SMOKING_ICON", "Icon/Outfits/OutfitSmokingIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_LEGENDARY_ICON", "Icon/Outfits/OutfitGoldIcon");
		
		// A single icon placed at the top of the Icon folder, not inside any per-category
		// subfolder.
		Singleton<ResourceManager>.Instance.RegisterResource("NONE_ICON", "Icon/IconNone");
		
		// Nine hat icons. GRADUATION_ICON has no HAT_ prefix, and its animation key
		// GRADUATION_ANIMATION below drops the prefix in the same way, so stem plus suffix still
		// pairs them. HAT_CHRISTMAS_ICON loads a Santa file.
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_FEMALE_ICON", "Icon/Hats/HatFemaleIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_DUTCH_ICON", "Icon/Hats/HatDutchIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_POINTY_ORANGE_ICON", "Icon/Hats/HatPointyOrangeIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_PRO_ICON", "Icon/Hats/HatProIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_LEPRECHAUN_ICON", "Icon/Hats/HatLeprechaunIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_SMOKING_ICON", "Icon/Hats/HatSmokingIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("GRADUATION_ICON", "Icon/Hats/HatGraduationIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_LEGENDARY_ICON", "Icon/Hats/HatGoldIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_CHRISTMAS_ICON", "Icon/Hats/HatSantaIcon");


		// Mask icons use the same seven stems as the outfits; MASK_DEFAULT_ICON's file is named
		// MaskBasicIcon.
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_DEFAULT_ICON", "Icon/Masks/MaskBasicIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_FEMALE_ICON", "Icon/Masks/MaskFemaleIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_DUTCH_ICON", "Icon/Masks/MaskDutchIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_PRO_ICON", "Icon/Masks/MaskProIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_LEPRECHAUN_ICON", "Icon/Masks/MaskLeprechaunIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_SMOKING_ICON", "Icon/Masks/MaskSmokingIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_LEGENDARY_ICON", "Icon/Masks/MaskGoldIcon");

		// Ten staff icons; the staff animation block below has eleven keys because it also lists
		// STAFF_BEGGAR_ANIMATION, which has no _ICON entry here.
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_DEFAULT_ICON", "Icon/Staffs/StaffDefaultIcon");				
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_MAGICIAN_ICON", "Icon/Staffs/StaffMagicianIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_EYE_OF_THE_FROG_ICON", "Icon/Staffs/StaffEyeOfTheFrogIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_IVORY_ICON", "Icon/Staffs/StaffIvoryIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_OF_THE_FLASH_ICON", "Icon/Staffs/StaffOfTheFlashIcon");				
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_CANDY_CANE_ICON", "Icon/Staffs/StaffCandyCaneIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_LARGE_ICON", "Icon/Staffs/StaffLargeIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_TINY_ICON", "Icon/Staffs/StaffTinyIcon");		
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_BLIND_MANS_STICK_ICON", "Icon/Staffs/StaffBlindMansStickIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_FEATHERED_ICON", "Icon/Staffs/StaffFeatheredIcon");

		// Icons for the four social rows, keyed as the row key plus _ICON, e.g. RateUs becomes
		// RateUs_ICON; Gamecenter_ICON loads GPSIcon.
		Singleton<ResourceManager>.Instance.RegisterResource("Facebook_ICON", "Icon/DranoTro/FacebookIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("Twitter_ICON", "Icon/DranoTro/TwitterIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("Gamecenter_ICON", "Icon/DranoTro/GPSIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("RateUs_ICON", "Icon/DranoTro/RateUsIcon");
		
		// Language icons are keyed as a two-letter code plus _ICON, e.g. de gives de_ICON →
		// LanguageDEIcon. The codes are stored exactly as written, including jp and ch, so a
		// caller must pass those same codes to match.
		Singleton<ResourceManager>.Instance.RegisterResource("en_ICON", "Icon/Language/LanguageENIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("nl_ICON", "Icon/Language/LanguageNLIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("de_ICON", "Icon/Language/LanguageDEIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("it_ICON", "Icon/Language/LanguageITIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("fr_ICON", "Icon/Language/LanguageFRIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("es_ICON", "Icon/Language/LanguageESIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("pt_ICON", "Icon/Language/LanguagePTIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("jp_ICON", "Icon/Language/LanguageJPIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("ch_ICON", "Icon/Language/LanguageCHIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("ru_ICON", "Icon/Language/LanguageRUIcon");

		// Lock and reset icons sit directly in the Icon folder rather than in a category
		// subfolder.
		Singleton<ResourceManager>.Instance.RegisterResource("LOCKED_ICON", "Icon/LockedIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("RESET_ICON", "Icon/ResetIcon");
		
		// Enemy entries: six Enemy* keys plus BIRD and BIG_BIRD, which use a different naming
		// style.
		Singleton<ResourceManager>.Instance.RegisterResource("EnemySpeedUp", "Game/Enemy/EnemySpeedUp");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyIce", "Game/Enemy/EnemyIce");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyLarge", "Game/Enemy/EnemyLarge");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyObstacle", "Game/Enemy/EnemyObstacle");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyInvisible", "Game/Enemy/EnemyInvisible");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyTilt", "Game/Enemy/EnemyTilt");
		Singleton<ResourceManager>.Instance.RegisterResource("BIRD", "Game/Enemy/Bird");
		Singleton<ResourceManager>.Instance.RegisterResource("BIG_BIRD", "Game/Enemy/BigBird");
		
		
		// Event keys are the enemy key with EVENT_NAME appended and no separator, e.g. EnemyIce
		// becomes EnemyIceEVENT_NAME → Game/InGameEvents/IceAge. Only the six Enemy* keys get one;
		// BIRD and BIG_BIRD have no event entry.
		Singleton<ResourceManager>.Instance.RegisterResource("EnemySpeedUpEVENT_NAME", "Game/InGameEvents/SpeedUp");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyIceEVENT_NAME", "Game/InGameEvents/IceAge");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyLargeEVENT_NAME", "Game/InGameEvents/LargeBrick");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyObstacleEVENT_NAME", "Game/InGameEvents/Obstacle");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyInvisibleEVENT_NAME", "Game/InGameEvents/InvisibleBrick");
		Singleton<ResourceManager>.Instance.RegisterResource("EnemyTiltEVENT_NAME", "Game/InGameEvents/Tilt");

		// Two variants of the popup cloud background under separate keys; nothing here picks
		// between them, the key the caller asks for does.
		Singleton<ResourceManager>.Instance.RegisterResource("POPUP_BACKGROUND_CLOUDS", "Popup/PopupBackgroundClouds");
        Singleton<ResourceManager>.Instance.RegisterResource("POPUP_BACKGROUND_CLOUDS_LOW_QUALITY", "Popup/PopupBackgroundCloudsLowQuality");

		// Three background buildings from the BuildingBack folder.
		Singleton<ResourceManager>.Instance.RegisterResource("BIG_BEN", "Game/BuildingBack/BigBen");
		Singleton<ResourceManager>.Instance.RegisterResource("EIFFEL", "Game/BuildingBack/Eiffel");
		Singleton<ResourceManager>.Instance.RegisterResource("LIBERTY", "Game/BuildingBack/Liberty");

		Singleton<ResourceManager>.Instance.RegisterResource("POOF", "Game/Poof");
		Singleton<ResourceManager>.Instance.RegisterResource("DANGER_LABEL", "Game/DangerLabel");
		Singleton<ResourceManager>.Instance.RegisterResource("DANGER_FOR_CHARACTER", "Game/DangerForCharacter");
		Singleton<ResourceManager>.Instance.RegisterResource("FRIEND_SCORE_MARKER", "Game/FriendScoreMarker");
		Singleton<ResourceManager>.Instance.RegisterResource("BREEZE", "Game/Breeze");
		// Bird hit and tap particles are separate entries, each with its own file.
		Singleton<ResourceManager>.Instance.RegisterResource("BIRD_HIT_PARTICLE", "Game/BirdHitParticle");
		Singleton<ResourceManager>.Instance.RegisterResource("BIRD_TAP_PARTICLE", "Game/BirdTapParticle");
		Singleton<ResourceManager>.Instance.RegisterResource("UNDO_PARTICLE", "Game/UndoParticle");

		// The plain and cloud-wrapped floating power-up each have a key; the trail particle lives
		// directly under Game rather than in Powerups.
		Singleton<ResourceManager>.Instance.RegisterResource("FLOATING_POWER_UP", "Game/Powerups/FloatingPowerUp");
		Singleton<ResourceManager>.Instance.RegisterResource("FLOATING_POWER_UP_WITH_CLOUD", "Game/Powerups/FloatingPowerUpWithCloud");
		Singleton<ResourceManager>.Instance.RegisterResource("POWERUP_TRAIL_PARTICLE", "Game/PowerupTrailParticle");
		// The key is built by string concatenation, so "MINI_BASE"+0 is MINI_BASE0; the four keys
		// run MINI_BASE0 to MINI_BASE3. Index 0 loads the file named Level1, and indices 2 and 3
		// both load MiniBaseLevel3.
		Singleton<ResourceManager>.Instance.RegisterResource("MINI_BASE"+0, "Game/Powerups/MiniBases/MiniBaseLevel1");
		Singleton<ResourceManager>.Instance.RegisterResource("MINI_BASE"+1, "Game/Powerups/MiniBases/MiniBaseLevel2");
		Singleton<ResourceManager>.Instance.RegisterResource("MINI_BASE"+2, "Game/Powerups/MiniBases/MiniBaseLevel3");
		Singleton<ResourceManager>.Instance.RegisterResource("MINI_BASE"+3, "Game/Powerups/MiniBases/MiniBaseLevel3");
		// MINI_BASE_PLANT has no index and sits outside the MiniBases subfolder.
		Singleton<ResourceManager>.Instance.RegisterResource("MINI_BASE_PLANT", "Game/Powerups/MiniBasePlant");

		// Loose in-game effects and pickups, each key a single file directly under Game.
		Singleton<ResourceManager>.Instance.RegisterResource("LIGHTNING", "Game/Lightning");
		Singleton<ResourceManager>.Instance.RegisterResource("COIN", "Game/Coin");
		Singleton<ResourceManager>.Instance.RegisterResource("COIN_PARTICLE", "Game/CoinParticle");
		Singleton<ResourceManager>.Instance.RegisterResource("SUN_RAYS", "Game/SunRays");
		Singleton<ResourceManager>.Instance.RegisterResource("SUN_RAY", "Game/SunRay");
		Singleton<ResourceManager>.Instance.RegisterResource("LIFE_LOST_CROSS", "Game/LifeLostCross");

		// Checkpoint entries share the Checkpoint folder; HEART_SPRITE sits there too, though its
		// key has no CHECKPOINT_ prefix.
		Singleton<ResourceManager>.Instance.RegisterResource("CHECKPOINT_DIAMOND", "Game/Checkpoint/CheckpointDiamond");
		Singleton<ResourceManager>.Instance.RegisterResource("CHECKPOINT_HEART", "Game/Checkpoint/CheckpointHeart");
		Singleton<ResourceManager>.Instance.RegisterResource("HEART_SPRITE", "Game/Checkpoint/HeartSprite");

		Singleton<ResourceManager>.Instance.RegisterResource("FIREWORKS", "Game/FireworksParticle");

		// Mana and Health are entries under Game, distinct from the shop key UpgradableMana and
		// the icon key UpgradableHealth_ICON.
		Singleton<ResourceManager>.Instance.RegisterResource("Mana", "Game/Mana");
		Singleton<ResourceManager>.Instance.RegisterResource("Health", "Game/Health");

		// CAMERA_FLASH sits with the cast entries but loads from the GUI folder, so its path
		// prefix differs from its neighbours.
		Singleton<ResourceManager>.Instance.RegisterResource("CAST_BLAST_EFFECT", "Game/CastBlastEffect");
		Singleton<ResourceManager>.Instance.RegisterResource("CAST_BLAST", "Game/CastBlast");
		Singleton<ResourceManager>.Instance.RegisterResource("CAMERA_FLASH", "GUI/CameraFlash");

		// Four numbered poof variants, BRICK_PLACED_POOF_1 to _4 loading SmallPoofVar01 to 04;
		// picking one by number needs a value from 1 to 4, since there is no _0 key.
		Singleton<ResourceManager>.Instance.RegisterResource("BRICK_PLACED_POOF_1", "Game/SmallPoofVar01");
		Singleton<ResourceManager>.Instance.RegisterResource("BRICK_PLACED_POOF_2", "Game/SmallPoofVar02");
		Singleton<ResourceManager>.Instance.RegisterResource("BRICK_PLACED_POOF_3", "Game/SmallPoofVar03");
		Singleton<ResourceManager>.Instance.RegisterResource("BRICK_PLACED_POOF_4", "Game/SmallPoofVar04");
		Singleton<ResourceManager>.Instance.RegisterResource("BRICK_PLACED_DUST", "Game/BrickPlacedDust");
		
		// Four beanstalk pieces: horizontal, vertical and two corner shapes, in and out.
		Singleton<ResourceManager>.Instance.RegisterResource("BEANSTALK_PART_HORIZONTAL", "Game/Beanstalk/BeanstalkHorizontal");
		Singleton<ResourceManager>.Instance.RegisterResource("BEANSTALK_PART_VERTICAL", "Game/Beanstalk/BeanstalkVertical");
		Singleton<ResourceManager>.Instance.RegisterResource("BEANSTALK_PART_CORNER_IN", "Game/Beanstalk/BeanstalkCornerIn");
		Singleton<ResourceManager>.Instance.RegisterResource("BEANSTALK_PART_CORNER_OUT", "Game/Beanstalk/BeanstalkCornerOut");

		// Star entries live under Menu, including STAR_PARTICLE_DIPLOMA, a separate variant of
		// STAR_PARTICLE.
		Singleton<ResourceManager>.Instance.RegisterResource("STAR", "Menu/Star");
		Singleton<ResourceManager>.Instance.RegisterResource("STAR_POOF", "Menu/StarPoof");
		Singleton<ResourceManager>.Instance.RegisterResource("STAR_PARTICLE", "Menu/StarParticle");
		Singleton<ResourceManager>.Instance.RegisterResource("STAR_PARTICLE_DIPLOMA", "Menu/StarParticleDiploma");

		Singleton<ResourceManager>.Instance.RegisterResource("MISSION_COMPLETED", "Menu/MissionCompleted");

		// Level diplomas 1 to 8 load DiplomaBackground1 to 8, and DIPLOMA_BACKGROUNDLEVEL_LOOP
		// loads DiplomaBackground9. No numbered level key beyond 8 exists here, so the ninth file
		// is reached only through the LOOP key.
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDLEVEL_1", "Menu/Diploma/DiplomaBackground1");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDLEVEL_2", "Menu/Diploma/DiplomaBackground2");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDLEVEL_3", "Menu/Diploma/DiplomaBackground3");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDLEVEL_4", "Menu/Diploma/DiplomaBackground4");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDLEVEL_5", "Menu/Diploma/DiplomaBackground5");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDLEVEL_6", "Menu/Diploma/DiplomaBackground6");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDLEVEL_7", "Menu/Diploma/DiplomaBackground7");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDLEVEL_8", "Menu/Diploma/DiplomaBackground8");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDLEVEL_LOOP", "Menu/Diploma/DiplomaBackground9");

		// World keys DIPLOMA_BACKGROUNDWORLD_n_1 reuse level background n for worlds 1 to 6, e.g.
		// WORLD_3_1 → DiplomaBackground3, the same file as LEVEL_3.
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_1_1", "Menu/Diploma/DiplomaBackground1");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_2_1", "Menu/Diploma/DiplomaBackground2");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_3_1", "Menu/Diploma/DiplomaBackground3");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_4_1", "Menu/Diploma/DiplomaBackground4");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_5_1", "Menu/Diploma/DiplomaBackground5");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_6_1", "Menu/Diploma/DiplomaBackground6");
		
		// Second-stage world keys run from world 1 to 5 and all share DiplomaBackground9, the file
		// behind the LOOP level key, so WORLD_1_2 and WORLD_4_2 load the same asset.
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_1_2", "Menu/Diploma/DiplomaBackground9");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_2_2", "Menu/Diploma/DiplomaBackground9");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_3_2", "Menu/Diploma/DiplomaBackground9");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_4_2", "Menu/Diploma/DiplomaBackground9");
		Singleton<ResourceManager>.Instance.RegisterResource("DIPLOMA_BACKGROUNDWORLD_5_2", "Menu/Diploma/DiplomaBackground9");
		
		// Message entries are split between GUI and GUI/Message, so the folder cannot be told from
		// the key, e.g. DRIFTING_MESSAGE in GUI versus DRIFTING_BUILDING_MESSAGE in GUI/Message.
		Singleton<ResourceManager>.Instance.RegisterResource("BASK_MESSAGE", "GUI/BaskMessage");
		Singleton<ResourceManager>.Instance.RegisterResource("START_MESSAGE_PANEL", "GUI/StartMessagePanel");
		Singleton<ResourceManager>.Instance.RegisterResource("DRIFTING_MESSAGE", "GUI/DriftingMessage");
		Singleton<ResourceManager>.Instance.RegisterResource("DRIFTING_BUILDING_MESSAGE", "GUI/Message/DriftingBuildingMessage");
		Singleton<ResourceManager>.Instance.RegisterResource("GUI_DRIFTING_MESSAGE", "GUI/Message/GUIDriftingMessage");
		Singleton<ResourceManager>.Instance.RegisterResource("DRIFTING_MESSAGE_PANEL", "GUI/DriftingMessagePanel");
		Singleton<ResourceManager>.Instance.RegisterResource("CHECKPOINT_MESSAGE_PANEL", "GUI/CheckpointMessagePanel");
		Singleton<ResourceManager>.Instance.RegisterResource("REWARD_MESSAGE_PANEL", "GUI/Message/RewardMessagePanel");
		Singleton<ResourceManager>.Instance.RegisterResource("TEXT_BUBBLE_ENEMY", "GUI/TextBubbleEnemy");
		Singleton<ResourceManager>.Instance.RegisterResource("TALK_IN_GAME", "GUI/TalkInGame");

		// Button keys append the PowerUp._BUTTON constant to the same base names used for _ICON
		// and _IN_GAME, so each stored key depends on that constant's value, and changing it
		// changes all four keys. Only these four power-ups get a button entry.
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableGoldenBricks" + PowerUp._BUTTON, "GUI/PowerUps/GoldenBricksButton");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableLongBricks" + PowerUp._BUTTON, "GUI/PowerUps/LongBricksButton");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableMiniBase" + PowerUp._BUTTON, "GUI/PowerUps/MiniBaseButton");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableStabilize" + PowerUp._BUTTON, "GUI/PowerUps/StabilizeButton");

		// GOLDEN_MULTIPLIER loads from GUI, not from the Powerups folder used by the golden brick
		// entries.
		Singleton<ResourceManager>.Instance.RegisterResource("GOLDEN_MULTIPLIER", "GUI/GoldenMultiplier");
		
		//Game/Houses
		Singleton<ResourceManager>.Instance.RegisterResource("BUNGALOW", "Game/Houses/Bungalow");
		// Each house key pairs with a roof key made by appending _ROOF, e.g. CASTLE and
		// CASTLE_ROOF; RAINBOW_PART is the one house entry with no roof key.
		Singleton<ResourceManager>.Instance.RegisterResource("CASTLE", "Game/Houses/Castle");
		Singleton<ResourceManager>.Instance.RegisterResource("MINISTRY", "Game/Houses/Ministry");
		Singleton<ResourceManager>.Instance.RegisterResource("RUINS", "Game/Houses/Ruins");
		Singleton<ResourceManager>.Instance.RegisterResource("POT_OF_GOLD", "Game/Houses/PotOfGold");
		Singleton<ResourceManager>.Instance.RegisterResource("RAINBOW_PART", "Game/Houses/RainbowPart");
		// CHRISTMAS reuses the Bungalow body, and CHRISTMAS_ROOF below reuses the bungalow's red
		// pointy roof, so CHRISTMAS and BUNGALOW load the same pair of files.
		Singleton<ResourceManager>.Instance.RegisterResource("CHRISTMAS", "Game/Houses/Bungalow");
		Singleton<ResourceManager>.Instance.RegisterResource("CLOUD_CASTLE", "Game/Houses/CloudCastle");
		
		// Roof files are named after the roof shape, not the house, e.g. BUNGALOW_ROOF →
		// RoofPointyRed; they are registered in a different order from the houses.
		Singleton<ResourceManager>.Instance.RegisterResource("BUNGALOW_ROOF", "Game/Roofs/RoofPointyRed");
		Singleton<ResourceManager>.Instance.RegisterResource("CASTLE_ROOF", "Game/Roofs/RoofCastle");
		Singleton<ResourceManager>.Instance.RegisterResource("MINISTRY_ROOF", "Game/Roofs/RoofMinistry");
		Singleton<ResourceManager>.Instance.RegisterResource("RUINS_ROOF", "Game/Roofs/RoofRuins");
		Singleton<ResourceManager>.Instance.RegisterResource("POT_OF_GOLD_ROOF", "Game/Roofs/RoofPotOfGold");
		Singleton<ResourceManager>.Instance.RegisterResource("CLOUD_CASTLE_ROOF", "Game/Roofs/RoofCloudCastle");
		Singleton<ResourceManager>.Instance.RegisterResource("CHRISTMAS_ROOF", "Game/Roofs/RoofPointyRed");

		// Wizard animation collections, one per cosmetic stem, matching the _ICON stems above,
		// e.g. OUTFIT_PRO_ICON pairs with OUTFIT_PRO_ANIMATION.
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_DEFAULT_ANIMATION", "Game/Wizard/Outfits/OutfitDefaultAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_FEMALE_ANIMATION", "Game/Wizard/Outfits/OutfitFemaleAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_DUTCH_ANIMATION", "Game/Wizard/Outfits/OutfitDutchAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_PRO_ANIMATION", "Game/Wizard/Outfits/OutfitProAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_LEPRECHAUN_ANIMATION", "Game/Wizard/Outfits/OutfitLeprechaunAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_SMOKING_ANIMATION", "Game/Wizard/Outfits/OutfitSmokingAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("OUTFIT_LEGENDARY_ANIMATION", "Game/Wizard/Outfits/OutfitLegendaryAnimationCollection");

		// HAT_CHRISTMAS_ANIMATION loads the Santa collection, mirroring HAT_CHRISTMAS_ICON's Santa
		// file.
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_POINTY_ORANGE_ANIMATION", "Game/Wizard/Hats/HatPointyOrangeAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_FEMALE_ANIMATION", "Game/Wizard/Hats/HatFemaleAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_DUTCH_ANIMATION", "Game/Wizard/Hats/HatDutchAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_PRO_ANIMATION", "Game/Wizard/Hats/HatProAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_LEPRECHAUN_ANIMATION", "Game/Wizard/Hats/HatLeprechaunAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_SMOKING_ANIMATION", "Game/Wizard/Hats/HatSmokingAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("GRADUATION_ANIMATION", "Game/Wizard/Hats/HatGraduationAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_LEGENDARY_ANIMATION", "Game/Wizard/Hats/HatLegendaryAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("HAT_CHRISTMAS_ANIMATION", "Game/Wizard/Hats/HatSantaAnimationCollection");
		
		// MASK_DEFAULT_ANIMATION loads a file named Default, while its icon key loads one named
		// Basic.
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_DEFAULT_ANIMATION", "Game/Wizard/Masks/MaskDefaultAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_FEMALE_ANIMATION", "Game/Wizard/Masks/MaskFemaleAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_DUTCH_ANIMATION", "Game/Wizard/Masks/MaskDutchAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_PRO_ANIMATION", "Game/Wizard/Masks/MaskProAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_LEPRECHAUN_ANIMATION", "Game/Wizard/Masks/MaskLeprechaunAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_SMOKING_ANIMATION", "Game/Wizard/Masks/MaskSmokingAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("MASK_LEGENDARY_ANIMATION", "Game/Wizard/Masks/MaskLegendaryAnimationCollection");
		
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_DEFAULT_ANIMATION", "Game/Wizard/Staffs/StaffDefaultAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_MAGICIAN_ANIMATION", "Game/Wizard/Staffs/StaffMagicianAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_EYE_OF_THE_FROG_ANIMATION", "Game/Wizard/Staffs/StaffEyeOfTheFrogAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_IVORY_ANIMATION", "Game/Wizard/Staffs/StaffIvoryAnimationCollection");
		// STAFF_BEGGAR_ANIMATION and STAFF_CANDY_CANE_ANIMATION both load
		// StaffCandyCaneAnimationCollection, so the two keys reach one asset.
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_BEGGAR_ANIMATION", "Game/Wizard/Staffs/StaffCandyCaneAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_OF_THE_FLASH_ANIMATION", "Game/Wizard/Staffs/StaffOfTheFlashAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_CANDY_CANE_ANIMATION", "Game/Wizard/Staffs/StaffCandyCaneAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_LARGE_ANIMATION", "Game/Wizard/Staffs/StaffLargeAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_TINY_ANIMATION", "Game/Wizard/Staffs/StaffTinyAnimationCollection");		
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_BLIND_MANS_STICK_ANIMATION", "Game/Wizard/Staffs/StaffBlindMansStickAnimationCollection");
		Singleton<ResourceManager>.Instance.RegisterResource("STAFF_FEATHERED_ANIMATION", "Game/Wizard/Staffs/StaffFeatheredAnimationCollection");
		
		// Four in-game icons reuse the Upgradable* base names plus _IN_GAME. Mana and health use
		// INSTANT_EXTRA_ stems instead, so appending _IN_GAME to UpgradableMana or
		// UpgradableHealth finds no entry here.
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableStabilize_IN_GAME", "Game/Powerups/InGameStabilizeIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableLongBricks_IN_GAME", "Game/Powerups/InGameLongBricksIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableMiniBase_IN_GAME", "Game/Powerups/InGameMiniBaseIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("UpgradableGoldenBricks_IN_GAME", "Game/Powerups/InGameGoldenBricksIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("INSTANT_EXTRA_MANA_IN_GAME", "Game/Powerups/InGameManaIcon");
		Singleton<ResourceManager>.Instance.RegisterResource("INSTANT_EXTRA_HEALTH_IN_GAME", "Game/Powerups/InGameExtraLifeIcon");
		
		// Tutorial pieces share the Game/Tutorials folder and a TUTORIAL_ key prefix.
		Singleton<ResourceManager>.Instance.RegisterResource("TUTORIAL_EXPLANATION_PANEL", "Game/Tutorials/TutorialPanel");
		Singleton<ResourceManager>.Instance.RegisterResource("TUTORIAL_WIZARD", "Game/Tutorials/TutorialWizard");
		Singleton<ResourceManager>.Instance.RegisterResource("TUTORIAL_DOTTED_LINE", "Game/Tutorials/TutorialDottedLine");
		Singleton<ResourceManager>.Instance.RegisterResource("TUTORIAL_HAND", "Game/Tutorials/TutorialHand");
		
		// Font keys are the font file names as they stand, e.g. Coolvetica_44_O →
		// GUI/Fonts/Coolvetica_44_O.
		Singleton<ResourceManager>.Instance.RegisterResource("HeitiTC_30_O_CH", "GUI/Fonts/HeitiTC_30_O_CH");
		Singleton<ResourceManager>.Instance.RegisterResource("Meiryo_30_O_JP_RU", "GUI/Fonts/Meiryo_30_O_JP_RU");
		Singleton<ResourceManager>.Instance.RegisterResource("Coolvetica_44_O", "GUI/Fonts/Coolvetica_44_O");

		// Seven freeze variants, each named Brick plus a shape token plus Freeze; BrickIFreeze is
		// set apart by a blank line but follows the same pattern.
		Singleton<ResourceManager>.Instance.RegisterResource("BrickIFreeze", "Game/BrickIFreeze");
		
		Singleton<ResourceManager>.Instance.RegisterResource("BrickTFreeze", "Game/BrickTFreeze");
		Singleton<ResourceManager>.Instance.RegisterResource("BrickSFreeze", "Game/BrickSFreeze");
		Singleton<ResourceManager>.Instance.RegisterResource("BrickL1Freeze", "Game/BrickL1Freeze");
		Singleton<ResourceManager>.Instance.RegisterResource("BrickL2Freeze", "Game/BrickL2Freeze");
		Singleton<ResourceManager>.Instance.RegisterResource("BrickZ1Freeze", "Game/BrickZ1Freeze");
		Singleton<ResourceManager>.Instance.RegisterResource("BrickZ2Freeze", "Game/BrickZ2Freeze");
		
		Singleton<ResourceManager>.Instance.RegisterResource("ExtraWidthStar", "Game/Combo/ExtraWidthStar");
		
		// MagicToEnergy loads from GUI while BrickDropEffect loads from Game; entries are grouped
		// loosely, so a key alone does not tell its folder.
		Singleton<ResourceManager>.Instance.RegisterResource("MagicToEnergy", "GUI/MagicToEnergy");
		Singleton<ResourceManager>.Instance.RegisterResource("BrickDropEffect", "Game/BrickDropEffect");
		
		Singleton<ResourceManager>.Instance.RegisterResource("CastBang", "Game/Wizard/CastBang");

		// Termination effects come as left and right pairs for the effect and the bubble; the two
		// DYING_ENERGY_ keys keep the prefix but load from GUI.
		Singleton<ResourceManager>.Instance.RegisterResource("DYING_LEFT_EFFECT", "Game/Termination/DyingLeftEffect");
		Singleton<ResourceManager>.Instance.RegisterResource("DYING_RIGHT_EFFECT", "Game/Termination/DyingRightEffect");
		Singleton<ResourceManager>.Instance.RegisterResource("DYING_BUBBLE_LEFT", "Game/Termination/DyingBubbleLeft");
		Singleton<ResourceManager>.Instance.RegisterResource("DYING_BUBBLE_RIGHT", "Game/Termination/DyingBubbleRight");
		Singleton<ResourceManager>.Instance.RegisterResource("DYING_ENERGY_FIRE", "GUI/EnergyFire");
		Singleton<ResourceManager>.Instance.RegisterResource("DYING_ENERGY_UPGRADE", "GUI/EnergyUpgrade");

		Singleton<ResourceManager>.Instance.RegisterResource("THINKING_BUBBLE", "Game/Wizard/ThinkingBubble");
        // SUBJECT_UI and SPEED_LIMIT_LINE share the Game/Task folder.
        Singleton<ResourceManager>.Instance.RegisterResource("SUBJECT_UI", "Game/Task/SubjectUI");
		Singleton<ResourceManager>.Instance.RegisterResource("SPEED_LIMIT_LINE", "Game/Task/SpeedLimitLine");


        // Two gradient panels load from GUI/Message, next to the other message panels.
        Singleton<ResourceManager>.Instance.RegisterResource("GRADIENT_NUMBER_PANEL", "GUI/Message/GradientNumberPanel");
        Singleton<ResourceManager>.Instance.RegisterResource("GRADIENT_WIDTH_PANEL", "GUI/Message/GradientWidthPanel");
		
		Singleton<ResourceManager>.Instance.RegisterResource("WATER_FULL_ITEM", "Game/WaterFullItem");

		// Dialog entries come last. After them Execute ends with no entry read back, no return
		// value and no check that any path exists.
		Singleton<ResourceManager>.Instance.RegisterResource("DAILY_TASK_DIALOG", "Game/Dialog/DailyTaskDialog");
		Singleton<ResourceManager>.Instance.RegisterResource("RANKING_LIST_DIALOG", "Game/Dialog/RankingListDialog");
		Singleton<ResourceManager>.Instance.RegisterResource("RANKING_ITEM", "Game/Dialog/RankingItem");
        Singleton<ResourceManager>.Instance.RegisterResource("END_GAME_DIALOG", "Game/Dialog/EndGameDialog");
        Singleton<ResourceManager>.Instance.RegisterResource("NICKNAME_INPUT_DIALOG", "Game/Dialog/NicknameInputDialog");
        Singleton<ResourceManager>.Instance.RegisterResource("ACTIVATION_CODE_INPUT_DIALOG", "Game/Dialog/ActivationCodeInputDialog");

    }
}
