/*
 * Builds the shop's item table in Start and hands out items by type and index. The table has four
 * rows, and each item's first two constructor arguments match its row and position. Upgradable
 * items in row 2 load per-level descriptions from LanguageManager by key. Prices are stored
 * through en, which ItemData.GetPrice reverses.
 */
using UnityEngine;

public class ItemMgr : Singleton<ItemMgr> {

	/// <summary>
	/// This stays null until Start runs, so GetItem throws if called before then or with an index
	/// that is out of range.
	/// </summary>
	ItemData[][] arrayArrayItemData;

	void Start(){

		arrayArrayItemData = new ItemData[4][];
		arrayArrayItemData[0] = new ItemData[]{
			new ItemData(0,0,2,en(0),"ItemNewPlayerPresent"),
			new ItemData(0,1,2,en(10),"ItemDoubleCoin")
		};
		arrayArrayItemData[1] = new ItemData[]{
			new ItemData(1,0,0,en(1000),"ItemMoreScore"),
			new ItemData(1,1,0,en(1000),"ItemBeginDash"),
			new ItemData(1,2,0,en(1000),"ItemRagePotion")
		};

		// Each count matches the number of price levels of its item below, because
		// ItemData.GetItemDesc indexes descriptions by price level.
		string[] strArrayMana = GetDescArray("SkillMana",6);
		string[] strArrayHealth = GetDescArray("SkillHealth",4);
		string[] strArrayStabilize = GetDescArray("SkillStabilize",3);
		string[] strArrayGolden = GetDescArray("SkillGolden",3);
		string[] strArrayBase = GetDescArray("SkillBase",3);
		string[] strArrayChange = GetDescArray("SkillChange",3);
		
		arrayArrayItemData[2] = new ItemData[]{
			new ItemData(2,0,0,new int[]{
				en(2000),
				en(4000),
				en(6000),
				en(8000),
				en(12000),
				en(16000),

			},"UpgradableMana",strArrayMana,Singleton<LanguageManager>.Instance.GetById("SkillManaMax")),
			
			new ItemData(2,1,0,new int[]{
				en(4000),
				en(8000),
				en(12000),
				en(16000),
				
			},"UpgradableHealth",strArrayHealth,Singleton<LanguageManager>.Instance.GetById("SkillHealthMax")),
			
			new ItemData(2,2,0,new int[]{
				en(4000),
				en(8000),
				en(16000),
				
			},"UpgradableStabilize",Singleton<LanguageManager>.Instance.GetById("SkillStabilizeUnlock"),strArrayStabilize,Singleton<LanguageManager>.Instance.GetById("SkillStabilizeMax")),
			
			new ItemData(2,3,0,new int[]{
				en(4000),
				en(8000),
				en(16000),
				
			},"UpgradableGoldenBricks",Singleton<LanguageManager>.Instance.GetById("SkillGoldenUnlock"),strArrayGolden,Singleton<LanguageManager>.Instance.GetById("SkillGoldenMax")),
			
			new ItemData(2,4,0,new int[]{
				en(4000),
				en(8000),
				en(16000),
				
			},"UpgradableMiniBase",Singleton<LanguageManager>.Instance.GetById("SkillBaseUnlock"),strArrayBase,Singleton<LanguageManager>.Instance.GetById("SkillBaseMax")),
			
			new ItemData(2,5,0,new int[]{
				en(4000),
				en(8000),
				en(16000),
				
			},"UpgradableLongBricks",Singleton<LanguageManager>.Instance.GetById("SkillChangeUnlock"),strArrayChange,Singleton<LanguageManager>.Instance.GetById("SkillChangeMax"))
			
			
		};

		arrayArrayItemData[3] = new ItemData[]{
			new ItemData(3,0,2,en(30),"ItemCoin0"),
			new ItemData(3,1,2,en(15),"ItemCoin1"),
			new ItemData(3,2,2,en(5),"ItemCoin2"),
			new ItemData(3,3,2,en(2),"ItemCoin3"),
			new  ItemData(3,4,2,en(30),"ItemDiamond0"),
			new  ItemData(3,5,2,en(15),"ItemDiamond1"),
			new  ItemData(3,6,2,en(5),"ItemDiamond2"),
			new  ItemData(3,7,2,en(2),"ItemDiamond3")
		};
	}

	/// <summary>
	/// Keys are built by appending the index, so GetDescArray("SkillMana", 6) asks for SkillMana0
	/// through SkillMana5.
	/// </summary>
	string[] GetDescArray(string sKey,int iCount){

		string[] strArray = new string[iCount];
		for(int i=0;i<iCount;i++){
			
			strArray[i] = Singleton<LanguageManager>.Instance.GetById(string.Format(sKey+"{0}",i));
		}
		return strArray;
	}

	public ItemData GetItem(int iItemType,int iItemIndex){

		return arrayArrayItemData[iItemType][iItemIndex];
	}
	/// <summary>
	/// XOR with a fixed constant undoes itself, so this one function both encodes a price and
	/// decodes it.
	/// </summary>
	public static int en(int iPrice){

		return iPrice ^ 123456789;
	}
}
