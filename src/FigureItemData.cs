/*
 * Holds one shop item's catalogue entry: its type, index, money type, price and localized texts.
 * The price is stored XORed with a fixed constant and decoded on read. A missing description reads
 * back as an empty string.
 */
using UnityEngine;
using System;

public class FigureItemData {
	
	public int iItemType;
	public int iItemIndex;
	public int iMoneyType;
	private int iPrice;
	
	public string sItemName;
	public string sItemOriginalName;
	private string sItemDesc;
	private string sItemUnlockDesc;
	
	/// <summary>
	/// This form leaves the unlock text null, so GetItemUnlockDesc returns an empty string.
	/// </summary>
	public FigureItemData(int iItemType, int iItemIndex, int iMoneyType, int iPrice, string sItemName, string sItemOriginalName,
			string sItemDesc) : this(iItemType, iItemIndex, iMoneyType, iPrice, sItemName, sItemOriginalName, sItemDesc, null) {
	}
	
	public FigureItemData(int iItemType, int iItemIndex, int iMoneyType, int iPrice, string sItemName, string sItemOriginalName,
			string sItemDesc, string sItemUnlockDesc) {
		this.iItemType = iItemType;
		this.iItemIndex = iItemIndex;
		this.iMoneyType = iMoneyType;
		this.iPrice = en(iPrice);
		this.sItemName = sItemName;
		this.sItemOriginalName = sItemOriginalName;
		this.sItemDesc = sItemDesc;
		this.sItemUnlockDesc = sItemUnlockDesc;
	}
	
	/// <summary>
	/// A status of 0 returns the decoded price, and any other status returns 0. XORing twice with
	/// the same constant gives back the value passed to the constructor.
	/// </summary>
	public int GetPrice(int iStatus) {
		if (iStatus == 0) {
			return en(iPrice);
		} else {
			return 0;
		}
	}
	
	public string GetItemDesc() {
		if (sItemDesc != null) {
			return sItemDesc;
		} else {
			return String.Empty;
		}
	}

	public string GetItemUnlockDesc() {
		if (sItemUnlockDesc != null) {
			return sItemUnlockDesc;
		} else {
			return String.Empty;
		}
	}
	
	private int en(int iPrice) {
		return iPrice^0x75BCD15;
	}
}
