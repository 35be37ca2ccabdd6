/*
 * Holds one shop item's identity, money type, and per-level prices and descriptions. The level set
 * by SetPriceLevel picks which price and description are returned, and a level at or past the
 * price count counts as maxed out.
 */
using UnityEngine;

public class ItemData
{

	public int iItemType;
	public int iItemIndex;
	public string sItemName;
	public int iMoneyType;
	public ItemData(int iItemType,int iItemIndex,int iMoneyType,int iPrice,string sItemName)
	:this(iItemType,iItemIndex,iMoneyType,new int[]{iPrice},sItemName,null,null,null)
	{

	}


	/// <summary>
	/// ItemMgr fills this with en(...) values, and GetPrice applies en again. XOR with the same
	/// constant twice returns the input, so en(en(6000)) is 6000.
	/// </summary>
	int[] arrayPrice;
	int iPriceLevel;

	string sItemUnLockDesc;

	string[] arrayItemDesc;
	string sItemMaxDesc;

	public ItemData(int iItemType,int iItemIndex,int iMoneyType,int[] arrayPrice,string sItemName,string[] arrayItemDesc,string sItemMaxDesc)
	:this(iItemType,iItemIndex,iMoneyType,arrayPrice,sItemName,null,arrayItemDesc,sItemMaxDesc)
	{
	}

	public ItemData(int iItemType,int iItemIndex,int iMoneyType,int[] arrayPrice,string sItemName,string sItemUnLockDesc,string[] arrayItemDesc,string sItemMaxDesc)
	{
		this.iItemType = iItemType;
		this.iItemIndex = iItemIndex;
		this.sItemName = sItemName;
		this.iMoneyType = iMoneyType;

		this.arrayPrice = arrayPrice;

		this.sItemUnLockDesc = sItemUnLockDesc;

		this.arrayItemDesc = arrayItemDesc;
		this.sItemMaxDesc = sItemMaxDesc;


		iPriceLevel = 0;

	}

	public int GetPrice()
	{
		if(iPriceLevel < 0){

			return 0;
		}
		if(iPriceLevel < arrayPrice.Length){
			
			return ItemMgr.en(arrayPrice[iPriceLevel]);
		}
		return 0;

	}

	/// <summary>
	/// Descriptions are indexed by level up to arrayPrice.Length, so arrayItemDesc needs at least
	/// that many entries. Single-price items have none and return an empty string.
	/// </summary>
	public string GetItemDesc(){

		if(arrayItemDesc != null){

			if(iPriceLevel < 0){
				
				return arrayItemDesc[0];
			}
			if(iPriceLevel < arrayPrice.Length){
				
				return arrayItemDesc[iPriceLevel];
			}
			return sItemMaxDesc;
		}
		return string.Empty;
	}

	public int GetPriceMaxLevel(){
		
		return arrayPrice.Length;
	}



	public void SetPriceLevel(int iLevel){

		iPriceLevel = iLevel;
	}

	public string GetUnlockDesc(){
		if(sItemUnLockDesc == null){

			return string.Empty;
		}
		return sItemUnLockDesc;
	}
}
