/// <summary>
/// Builds a fixed catalogue of 28 figure items in Start and returns them by type and index. The
/// items sit in a jagged array with four rows of 9, 6, 7 and 6 entries. Each entry gets its own row
/// and column as its type and index, so an item's fields match the coordinates used to fetch it.
/// Display texts are looked up through the language manager once, when Start runs.
/// </summary>
public class FigureItemMgr : Singleton<FigureItemMgr> {
	
	/// <summary>
	/// The row is the item type (0 to 3) and the column is the item index. The array stays null
	/// until Start runs, so calling GetItem before that throws a NullReferenceException.
	/// </summary>
	private FigureItemData[][] arrayArrayItem;
	
	private void Start() {
		/*init item list*/
		arrayArrayItem = new FigureItemData[4][];
		// Only entries 1 to 8 of row 0 are built with unlock texts. Entry 0 here and every entry
		// in rows 1 to 3 use the seven-argument constructor, so their unlock text reads back
		// empty.
		arrayArrayItem[0] = new FigureItemData[9];
		// Entry 0 of every row uses money type 0 and a price of 0. The display name keeps a
		// trailing underscore and the second name drops it.
		arrayArrayItem[0][0] = new FigureItemData(0, 0, 0,    0,  
			"STAFF_DEFAULT_", "STAFF_DEFAULT", Singleton<LanguageManager>.Instance.GetById("STAFF_DEFAULTDESCRIPTION"));
		arrayArrayItem[0][1] = new FigureItemData(0, 1, 0, 2000,  
			"STAFF_IVORY_", "STAFF_IVORY", Singleton<LanguageManager>.Instance.GetById("STAFF_IVORYDESCRIPTION"),
			Singleton<LanguageManager>.Instance.GetById("STAFF_IVORYLOCKED"));
		arrayArrayItem[0][2] = new FigureItemData(0, 2, 0, 5000,  
			"STAFF_EYE_OF_THE_FROG_", "STAFF_EYE_OF_THE_FROG", Singleton<LanguageManager>.Instance.GetById("STAFF_EYE_OF_THE_FROGDESCRIPTION"),
			Singleton<LanguageManager>.Instance.GetById("STAFF_EYE_OF_THE_FROGLOCKED"));
		arrayArrayItem[0][3] = new FigureItemData(0, 3, 0, 8000,  
			"STAFF_MAGICIAN_", "STAFF_MAGICIAN", Singleton<LanguageManager>.Instance.GetById("STAFF_MAGICIANDESCRIPTION"),
			Singleton<LanguageManager>.Instance.GetById("STAFF_MAGICIANLOCKED"));
		arrayArrayItem[0][4] = new FigureItemData(0, 4, 0, 16000, 
			"STAFF_OF_THE_FLASH_", "STAFF_OF_THE_FLASH", Singleton<LanguageManager>.Instance.GetById("STAFF_OF_THE_FLASHDESCRIPTION"),
			Singleton<LanguageManager>.Instance.GetById("STAFF_OF_THE_FLASHLOCKED"));
		arrayArrayItem[0][5] = new FigureItemData(0, 5, 0, 16000, 
			"STAFF_CANDY_CANE_", "STAFF_CANDY_CANE", Singleton<LanguageManager>.Instance.GetById("STAFF_CANDY_CANEDESCRIPTION"),
			Singleton<LanguageManager>.Instance.GetById("STAFF_CANDY_CANELOCKED"));
		// Money type 2 is the only type besides 0 in this table. These items carry prices of 6 or
		// 2 instead of the thousands used with type 0. This one and the last entry of rows 1 to 3
		// use it.
		arrayArrayItem[0][6] = new FigureItemData(0, 6, 2, 6, 
			"STAFF_FEATHERED_", "STAFF_FEATHERED", Singleton<LanguageManager>.Instance.GetById("STAFF_FEATHEREDDESCRIPTION"),
			Singleton<LanguageManager>.Instance.GetById("STAFF_FEATHEREDLOCKED"));
		arrayArrayItem[0][7] = new FigureItemData(0, 7, 0, 16000, 
			"STAFF_BLIND_MANS_STICK_", "STAFF_BLIND_MANS_STICK", Singleton<LanguageManager>.Instance.GetById("STAFF_BLIND_MANS_STICKDESCRIPTION"),
			Singleton<LanguageManager>.Instance.GetById("STAFF_BLIND_MANS_STICKLOCKED"));
		arrayArrayItem[0][8] = new FigureItemData(0, 8, 0, 16000, 
			"STAFF_LARGE_", "STAFF_LARGE", Singleton<LanguageManager>.Instance.GetById("STAFF_LARGEDESCRIPTION"),
			Singleton<LanguageManager>.Instance.GetById("STAFF_LARGELOCKED"));
		arrayArrayItem[1] = new FigureItemData[6];
		arrayArrayItem[1][0] = new FigureItemData(1, 0, 0, 0,  
			"MASK_DEFAULT_", "MASK_DEFAULT", Singleton<LanguageManager>.Instance.GetById("MASK_DEFAULTDESCRIPTION"));
		arrayArrayItem[1][1] = new FigureItemData(1, 1, 0, 2000, 
			"MASK_FEMALE_", "MASK_FEMALE", Singleton<LanguageManager>.Instance.GetById("MASK_FEMALEDESCRIPTION"));
		arrayArrayItem[1][2] = new FigureItemData(1, 2, 0, 8000,  
			"MASK_DUTCH_", "MASK_DUTCH", Singleton<LanguageManager>.Instance.GetById("MASK_DUTCH"));
		arrayArrayItem[1][3] = new FigureItemData(1, 3, 0, 16000, 
			"MASK_PRO_", "MASK_PRO", Singleton<LanguageManager>.Instance.GetById("MASK_PRODESCRIPTION"));
		arrayArrayItem[1][4] = new FigureItemData(1, 4, 0, 40000, 
			"MASK_SMOKING_", "MASK_SMOKING", Singleton<LanguageManager>.Instance.GetById("MASK_SMOKINGDESCRIPTION"));
		arrayArrayItem[1][5] = new FigureItemData(1, 5, 2, 2, 
			"MASK_LEPRECHAUN_", "MASK_LEPRECHAUN", Singleton<LanguageManager>.Instance.GetById("MASK_LEPRECHAUNDESCRIPTION"));
		// Entry 0 of row 2 uses the NONE keys, not a DEFAULT key like entry 0 of the other rows.
		arrayArrayItem[2] = new FigureItemData[7];
		arrayArrayItem[2][0] = new FigureItemData(2, 0, 0, 0, 
			"NONE_", "NONE", Singleton<LanguageManager>.Instance.GetById("NONEDESCRIPTION"));
		arrayArrayItem[2][1] = new FigureItemData(2, 1, 0, 2000,  
			"HAT_FEMALE_", "HAT_FEMALE", Singleton<LanguageManager>.Instance.GetById("HAT_FEMALEDESCRIPTION"));
		arrayArrayItem[2][2] = new FigureItemData(2, 2, 0, 8000,
			"HAT_DUTCH_", "HAT_DUTCH", Singleton<LanguageManager>.Instance.GetById("HAT_DUTCH"));
		arrayArrayItem[2][3] = new FigureItemData(2, 3, 0, 12000,  
			"HAT_POINTY_ORANGE_", "HAT_POINTY_ORANGE", Singleton<LanguageManager>.Instance.GetById("HAT_POINTY_ORANGEDESCRIPTION"));
		arrayArrayItem[2][4] = new FigureItemData(2, 4, 0, 16000, 
			"HAT_PRO_", "HAT_PRO", Singleton<LanguageManager>.Instance.GetById("HAT_PRODESCRIPTION"));
		arrayArrayItem[2][5] = new FigureItemData(2, 5, 0, 40000, 
			"HAT_SMOKING_", "HAT_SMOKING", Singleton<LanguageManager>.Instance.GetById("HAT_SMOKINGDESCRIPTION"));
		arrayArrayItem[2][6] = new FigureItemData(2, 6, 2, 2, 
			"HAT_LEPRECHAUN_", "HAT_LEPRECHAUN", Singleton<LanguageManager>.Instance.GetById("HAT_LEPRECHAUNDESCRIPTION"));
		arrayArrayItem[3] = new FigureItemData[6];
		arrayArrayItem[3][0] = new FigureItemData(3, 0, 0, 0, 
			"OUTFIT_DEFAULT_", "OUTFIT_DEFAULT", Singleton<LanguageManager>.Instance.GetById("OUTFIT_DEFAULTDESCRIPTION"));
		arrayArrayItem[3][1] = new FigureItemData(3, 1, 0, 2000, 
			"OUTFIT_FEMALE_", "OUTFIT_FEMALE", Singleton<LanguageManager>.Instance.GetById("OUTFIT_FEMALEDESCRIPTION"));
		arrayArrayItem[3][2] = new FigureItemData(3, 2, 0, 8000, 
			"OUTFIT_DUTCH_", "OUTFIT_DUTCH", Singleton<LanguageManager>.Instance.GetById("OUTFIT_DUTCH"));
		arrayArrayItem[3][3] = new FigureItemData(3, 3, 0, 16000, 
			"OUTFIT_PRO_", "OUTFIT_PRO", Singleton<LanguageManager>.Instance.GetById("OUTFIT_PRODESCRIPTION"));
		arrayArrayItem[3][4] = new FigureItemData(3, 4, 0, 40000, 
			"OUTFIT_SMOKING_", "OUTFIT_SMOKING", Singleton<LanguageManager>.Instance.GetById("OUTFIT_SMOKINGDESCRIPTION"));
		arrayArrayItem[3][5] = new FigureItemData(3, 5, 2, 2, 
			"OUTFIT_LEPRECHAUN_", "OUTFIT_LEPRECHAUN", Singleton<LanguageManager>.Instance.GetById("OUTFIT_LEPRECHAUNDESCRIPTION"));
	}

	/// <summary>
	/// This is a plain jagged-array lookup with no range check. For example, GetItem(1, 6) throws
	/// an IndexOutOfRangeException because row 1 holds indexes 0 to 5. Each call returns the same
	/// stored instance.
	/// </summary>
	public FigureItemData GetItem(int iItemType, int iItemIndex) {
		return arrayArrayItem[iItemType][iItemIndex];
	}
	
}
