/*
 * Runs a character dress-up shop with four item tabs; the tab index also picks the staff, mask,
 * hat or outfit slot. _Init gathers UI references from fixed child paths, reads each item's status
 * from VarManager under the item's name, and promotes locked items whose unlock conditions are
 * met. It then wires up the buttons and renders each cell. Statuses live in listListItemStatus and
 * are written back to VarManager on every change. A purchase or equip charges coins or diamonds,
 * logs the change, marks the item equipped and demotes any other equipped item in the same tab.
 */
using UnityEngine;
using System.Collections.Generic;

public class FigureShopPanel : BasePopup
{
    /// <summary>
    /// Offset for the price label when the coin icon is shown beside it; other cases put the label
    /// at zero.
    /// </summary>
    Vector3 vecLblPrice = new Vector3(-14,0,0);
    FigureShopBackBtn btnBack;
    
    //----------------------------------------------------------
    List<Transform> listTabGrid;
    /// <summary>
    /// Every per-item list is indexed [tab][child index], which must match both the order of
    /// children in each tab's grid and the item order in FigureItemMgr.
    /// </summary>
    List<List<ItemBuyBtn>> listListBtnItem;
    List<List<UISprite>> listListIconEquipped;
    List<List<int>> listListItemStatus; // -1:Locked 0:Avaialable 1:Bought 2:Equiped
    /// <summary>
    /// Holds each cell's Icon/Sprite, with a null entry for tab 2 item 0.
    /// </summary>
    List<List<UISprite>> listListSpriteEquip;
    
    List<ShopTabBtn> listBtnMainTab;
    List<ShopTabBtn> listBtnCharacterTab;

    /// <summary>
    /// One animator per tab on the preview character, indexed by tab type.
    /// </summary>
    List<tk2dSpriteAnimator> listCharacterEquip;
    
    //---------------------------------------------------------
    protected override void _Init()
    {
        // This handler is removed again in CloseShop.
        btnBack = gameObject.transform.FindChild("BtnBack").GetComponent<FigureShopBackBtn>();
        btnBack.OnBtnClick += CloseShop;
        
        // The order matters: GetShopObject builds the lists the other steps index into, unlock
        // promotion needs the loaded statuses, and InitShopObject renders the final statuses.
        GetShopObject();
        GetShopData();
        GetUnlockInfo();
        InitShopObject();
    }
	
    void CloseShop()
    {
        // Closes the top popup only when at most one popup is open.
        if (Singleton<PopupManager>.Instance.openPopupCount <= 1)
        {
            Singleton<PopupManager>.Instance._CloseTopPopup();
        }
        
        // Removes the handlers added to the back button and to each item's buy button.
        btnBack.OnBtnClick -= CloseShop;
        for (int tabType = 0; tabType < listTabGrid.Count; tabType++)
        {
            for (int iChildIndex = 0; iChildIndex < listTabGrid[tabType].childCount; iChildIndex++)
            {
                listListBtnItem[tabType][iChildIndex].OnBtnClick -= BuyItem;
            }
        }
        // This listener does nothing except remove itself when the curtain closes.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, CurtainClosed);
    }

    //===========================================================
    private void CurtainClosed(BaseEvent evt)
    {
        // Skips the removal when the EventManager singleton no longer exists.
        if(Singleton<EventManager>.exists == true)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, CurtainClosed);
        }
    }
    //===========================================================
    private void GetShopObject()
    {
        // The tab count is fixed at 4. The preview animators and character tab buttons below are
        // also fixed at 4 and use the same tab number.
        int iTabCount = 4;
        listTabGrid = new List<Transform>(iTabCount);
        listListBtnItem = new List<List<ItemBuyBtn>>(iTabCount);
        listListIconEquipped = new List<List<UISprite>>(iTabCount);
        listListSpriteEquip = new List<List<UISprite>>(iTabCount);
        for (int i = 0; i < iTabCount; i++)
        {
            // Each tab's item grid is the first grandchild of PanelCharacterShop/PanelShopTab{i}.
            // Its children are the item cells, and their count sets how many items the tab has.
            listTabGrid.Add(gameObject.transform.FindChild("PanelCharacterShop").FindChild(string.Format("PanelShopTab{0}", i)).GetChild(0).GetChild(0));
            List<ItemBuyBtn> listBtnItem = new List<ItemBuyBtn>(listTabGrid[i].childCount); 
            List<UISprite> listEquippedIcon = new List<UISprite>(listTabGrid[i].childCount); 
            List<UISprite> listEquipSprite = new List<UISprite>(listTabGrid[i].childCount);
            for (int j = 0; j < listTabGrid[i].childCount; j++)
            {
                listBtnItem.Add(
                    listTabGrid[i].GetChild(j).FindChild("BtnPurchase").GetComponent<ItemBuyBtn>());
                listEquippedIcon.Add(
                    listTabGrid[i].GetChild(j).FindChild("SpriteEquipped").GetComponent<UISprite>());
                // Tab 2 item 0 gets a null instead of a looked-up Icon/Sprite, which keeps the
                // list aligned with the cell indices.
                if (i == 2 && j == 0)
                {
                    listEquipSprite.Add(null);
                }
                else
                {
                    listEquipSprite.Add(
                        listTabGrid[i].GetChild(j).FindChild("Icon").FindChild("Sprite").GetComponent<UISprite>());
                }
            }
            listListBtnItem.Add(listBtnItem);
            listListIconEquipped.Add(listEquippedIcon);
            listListSpriteEquip.Add(listEquipSprite);
        }
        listCharacterEquip = new List<tk2dSpriteAnimator>(4);
        Transform character = gameObject.transform.FindChild("PanelCharacterShop").FindChild("PanelCharacter").FindChild("Character");
        for (int i = 0; i < 4; i++)
        {
            listCharacterEquip.Add(character.GetChild(i).GetComponent<tk2dSpriteAnimator>());
        }


        listBtnMainTab = new List<ShopTabBtn>();
        // Two main tabs: index 0 is BtnCharacter and index 1 is BtnScene.
        listBtnMainTab.Add(gameObject.transform.FindChild("BtnCharacter").GetComponent<ShopTabBtn>());
        listBtnMainTab.Add(gameObject.transform.FindChild("BtnScene").GetComponent<ShopTabBtn>());
        
        listBtnCharacterTab = new List<ShopTabBtn>();
        Transform toggleGroup = gameObject.transform.FindChild("PanelCharacterShop").FindChild("TabGrid");
        for (int i = 0; i < 4; i++)
        {
            listBtnCharacterTab.Add(toggleGroup.GetChild(i).GetComponent<ShopTabBtn>());
        }
    }

    private void GetShopData()
    {
        // Each status comes from VarManager, keyed by the item's sItemName. GetItem(tab, index)
        // must return the item for that grid cell.
        listListItemStatus = new List<List<int>>(listTabGrid.Count);
        for (int tabType = 0; tabType < listTabGrid.Count; tabType++)
        {
            List<int> itemStatus = new List<int>(listTabGrid[tabType].childCount);
            for (int iChildIndex = 0; iChildIndex < listTabGrid[tabType].childCount; iChildIndex++)
            {
                itemStatus.Add(Singleton<VarManager>.Instance.GetVar<int>(
                    Singleton<FigureItemMgr>.Instance.GetItem(tabType, iChildIndex).sItemName));
            }
            listListItemStatus.Add(itemStatus);
        }
    }
    /// <summary>
    /// Get relevant info to set some items from Locked to Available.
    /// </summary>
    private void GetUnlockInfo()
    {
        // Counts how many of five upgrade or skill variables are at least 0. A count of one or
        // more unlocks tab 0 items 1 and 2; two or more also unlocks item 3. Example: if only
        // UpgradableStabilize is at 0, the count is 1, so item 3 stays locked.
        int iUnlockQuotaFinished = 0;
        if (Singleton<VarManager>.Instance.GetVar<int>("UpgradableStabilize") >= 0) iUnlockQuotaFinished ++;
        if (Singleton<VarManager>.Instance.GetVar<int>("UpgradableGoldenBricks") >= 0) iUnlockQuotaFinished ++;
        if (Singleton<VarManager>.Instance.GetVar<int>("UpgradableMiniBase") >= 0) iUnlockQuotaFinished ++;
        if (Singleton<VarManager>.Instance.GetVar<int>("UpgradableLongBricks") >= 0) iUnlockQuotaFinished ++;
        if (Singleton<VarManager>.Instance.GetVar<int>("SkillLimitDash") >= 0) iUnlockQuotaFinished ++;
        if (iUnlockQuotaFinished >= 1)
        {
            // Only entries that are still locked get promoted, so bought or equipped items never
            // drop back to available. Each promotion is written both to the list and to
            // VarManager.
            if (listListItemStatus[0][1] == -1)
            {
                listListItemStatus[0][1] = 0;
                Singleton<VarManager>.Instance.SetVar<int>(Singleton<FigureItemMgr>.Instance.GetItem(0, 1).sItemName, 0);
            }
            if (listListItemStatus[0][2] == -1)
            {
                listListItemStatus[0][2] = 0;
                Singleton<VarManager>.Instance.SetVar<int>(Singleton<FigureItemMgr>.Instance.GetItem(0, 2).sItemName, 0);                    
            }
            if (iUnlockQuotaFinished >= 2 && listListItemStatus[0][3] == -1)
            {
                listListItemStatus[0][3] = 0;
                Singleton<VarManager>.Instance.SetVar<int>(Singleton<FigureItemMgr>.Instance.GetItem(0, 3).sItemName, 0);
            }
        }
        // Tab 0 items 4 to 8 unlock on float totals: at least 3 for items 4 to 6, and at least 2
        // for items 7 and 8. This requires tab 0 to have at least nine cells.
        if (listListItemStatus[0][4] == -1 && Singleton<VarManager>.Instance.GetVar<float>("EnemySpeedUp_End_Count_Total") >= 3)
        {
            listListItemStatus[0][4] = 0;
            Singleton<VarManager>.Instance.SetVar<int>(Singleton<FigureItemMgr>.Instance.GetItem(0, 4).sItemName, 0);
        }
        if (listListItemStatus[0][5] == -1 && Singleton<VarManager>.Instance.GetVar<float>("EnemyIce_End_Count_Total") >= 3)
        {
            listListItemStatus[0][5] = 0;
            Singleton<VarManager>.Instance.SetVar<int>(Singleton<FigureItemMgr>.Instance.GetItem(0, 5).sItemName, 0);
        }
        if (listListItemStatus[0][6] == -1 && Singleton<VarManager>.Instance.GetVar<float>("EnemyObstacle_End_Count_Total") >= 3)
        {
            listListItemStatus[0][6] = 0;
            Singleton<VarManager>.Instance.SetVar<int>(Singleton<FigureItemMgr>.Instance.GetItem(0, 6).sItemName, 0);
        }
        if (listListItemStatus[0][7] == -1 && Singleton<VarManager>.Instance.GetVar<float>("EnemyInvisible_End_Count_Total") >= 2)
        {
            listListItemStatus[0][7] = 0;
            Singleton<VarManager>.Instance.SetVar<int>(Singleton<FigureItemMgr>.Instance.GetItem(0, 7).sItemName, 0);
        }
        if (listListItemStatus[0][8] == -1 && Singleton<VarManager>.Instance.GetVar<float>("EnemyLarge_End_Count_Total") >= 2)
        {
            listListItemStatus[0][8] = 0;
            Singleton<VarManager>.Instance.SetVar<int>(Singleton<FigureItemMgr>.Instance.GetItem(0, 8).sItemName, 0);
        }
    }

    private void InitShopObject()
    {
        for (int tabType = 0; tabType < listTabGrid.Count; tabType++)
        {
            for (int iChildIndex = 0; iChildIndex < listTabGrid[tabType].childCount; iChildIndex++)
            {
                // Subscribed for every cell regardless of its status.
                listListBtnItem[tabType][iChildIndex].OnBtnClick += BuyItem;
                FigureItemData itemData = Singleton<FigureItemMgr>.Instance.GetItem(tabType, iChildIndex);
                UILabel lblPrice = listListBtnItem[tabType][iChildIndex].transform.FindChild("LblPrice").GetComponent<UILabel>();
                
                UISprite spriteCoin = listListBtnItem[tabType][iChildIndex].transform.FindChild("SpriteIcon").GetComponent<UISprite>();
                int itemStatus = listListItemStatus[tabType][iChildIndex];
                
                UILabel itemDesc = listTabGrid[tabType].GetChild(iChildIndex).FindChild("LblItemDescription").GetComponent<UILabel>();
                
                //Set default status
                listListIconEquipped[tabType][iChildIndex].gameObject.SetActive(false);
                
                // The normal description is set first and is replaced by the unlock description
                // when the item is locked.
                itemDesc.text = itemData.GetItemDesc();
                
                // Locked: the button is disabled and shows BtnLocked, with no price and no coin
                // icon.
                if (itemStatus == -1)
                {
                    lblPrice.gameObject.SetActive(false);
                    lblPrice.transform.localPosition = Vector3.zero;
                    listListBtnItem[tabType][iChildIndex].GetComponent<UIButton>().isEnabled = false;
                    listListBtnItem[tabType][iChildIndex].GetComponent<UIButton>().disabledSprite = "BtnLocked";
                    spriteCoin.gameObject.SetActive(false);
                    itemDesc.text = itemData.GetItemUnlockDesc();
                }
                else if (itemStatus == 0)
                {
                    // Coin prices show the coin icon, with the label shifted left. Money type 2
                    // shows the price with a ￥ prefix, centered, without the icon.
                    if (itemData.iMoneyType == 0)
                    {
                        lblPrice.text = itemData.GetPrice(itemStatus).ToString();
                        lblPrice.transform.localPosition = vecLblPrice;
                        spriteCoin.gameObject.SetActive(true);
                    }
                    else if (itemData.iMoneyType == 2)
                    {
                        lblPrice.text = "￥" + itemData.GetPrice(itemStatus).ToString();
                        lblPrice.transform.localPosition = Vector3.zero;
                        spriteCoin.gameObject.SetActive(false);
                    }
                }
                else if (itemStatus == 1)
                {
                    // Bought but not equipped: the button becomes an equip button with the equip
                    // sound and no price.
                    listListBtnItem[tabType][iChildIndex].GetComponent<UISprite>().spriteName = "BtnEquip";
                    lblPrice.gameObject.SetActive(false);
                    spriteCoin.gameObject.SetActive(false);
                    listListBtnItem[tabType][iChildIndex].GetComponent<UIPlaySound>().audioClip = 
                        (AudioClip)Resources.Load(Singleton<ResourceManager>.Instance.GetResourceByName("SFX_EQUIP"));
                }
                else if (itemStatus == 2)
                {
                    // Equipped: the button is hidden and the equipped marker shown. EquipItem sets
                    // the preview and the selected-slot variable.
                    listListIconEquipped[tabType][iChildIndex].gameObject.SetActive(true);
                    listListBtnItem[tabType][iChildIndex].gameObject.SetActive(false);
                    EquipItem(tabType, iChildIndex);
                    listListBtnItem[tabType][iChildIndex].GetComponent<UIPlaySound>().audioClip = 
                        (AudioClip)Resources.Load(Singleton<ResourceManager>.Instance.GetResourceByName("SFX_EQUIP"));
                }
            }
        }
        
        // Both main tab buttons are hidden; OnMainToggleClick(0) only sets their selected look.
        for (int i = 0; i < 2; i++)
        {
            listBtnMainTab[i].OnBtnClick += OnMainToggleClick;
            listBtnMainTab[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < 4; i++)
        {
            listBtnCharacterTab[i].OnBtnClick += OnCharacterToggleClick;
        }
        OnMainToggleClick(0);
        // Restores the last chosen character tab. startsActive marks the matching UIToggle as the
        // one selected at start.
        int iCharacterToggleIndex = Singleton<VarManager>.Instance.GetVar<int>("FigureShopTabIndex");
        for (int i = 0; i < 4; i++)
        {
            listBtnCharacterTab[i].GetComponent<UIToggle>().startsActive = (iCharacterToggleIndex == i);
        }
        OnCharacterToggleClick( iCharacterToggleIndex );
        
        // Runs last, so coin affordability overrides the enabled state set above for available
        // coin-priced items.
        SetBtnEnable();
    }
    
    /// <summary>
    /// Set some buy buttons to enabled or not, according to the the user's coin count.
    /// </summary>
    private void SetBtnEnable()
    {
        // Only available, coin-priced items are changed; each is enabled only when Coins covers
        // its status-0 price. Example: with 150 coins and a price of 200, the button is disabled.
        int iCoinsCount = Singleton<VarManager>.Instance.GetVar<int>("Coins");
        for (int tabType = 0; tabType < listTabGrid.Count; tabType++)
        {
            for (int iChildIndex = 0; iChildIndex < listTabGrid[tabType].childCount; iChildIndex++)
            {
                FigureItemData itemData = Singleton<FigureItemMgr>.Instance.GetItem(tabType, iChildIndex);
                if (itemData.iMoneyType == 0 && listListItemStatus[tabType][iChildIndex] == 0)
                {
                    listListBtnItem[tabType][iChildIndex].GetComponent<UIButton>().isEnabled = 
                        iCoinsCount >= itemData.GetPrice(0);
                }
            }
        }
    }

    /// <summary>
    /// The charge uses GetPrice at the item's current status, so buying (status 0) and equipping a
    /// bought item (status 1) can cost different amounts.
    /// </summary>
    private void BuyItem(int iItemType, int iItemIndex)
    {
        FigureItemData itemData = Singleton<FigureItemMgr>.Instance.GetItem(iItemType, iItemIndex);
        int iCoinsCount = Singleton<VarManager>.Instance.GetVar<int>("Coins");
        int iDiamondCount = Singleton<VarManager>.Instance.GetVar<int>("Diamond");
        int iAddCoinsCount = 0;
        int iAddDiamondCount = 0;
        int iItemStatus = listListItemStatus[iItemType][iItemIndex];
        
        // Money type 0 checks and charges coins, and type 1 checks and charges diamonds. If the
        // balance is too low, the method returns with nothing changed. Type 2 has no balance check
        // here.
        if (itemData.iMoneyType == 0)
        {
            if (iCoinsCount < itemData.GetPrice(iItemStatus))
            {
                return;
            }
            iAddCoinsCount = -itemData.GetPrice(iItemStatus);
        }
        else if (itemData.iMoneyType == 1)
        {
            if (iDiamondCount < itemData.GetPrice(iItemStatus))
            {
                return;
            }
            iAddDiamondCount = -itemData.GetPrice(iItemStatus);
        }
        // Both balances are always updated; the one not charged gets 0 added.
        Singleton<VarManager>.Instance.AddToVar<int>("Coins", iAddCoinsCount);
        Singleton<VarManager>.Instance.AddToVar<int>("Diamond", iAddDiamondCount);
        // The gold change is logged and posted only when coins were spent.
        if (iAddCoinsCount < 0)
        {
            Singleton<LogUtil>.Instance.SaveGoldChangeInfo("BuyItem", iAddCoinsCount, Singleton<VarManager>.Instance.GetVar<int>("Coins"));
            Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();
        }

        // Buying an available item goes straight to equipped (0 to 2) and logs the item change.
        // Any other status goes up by one, so bought (1) becomes equipped (2).
        if (iItemStatus == 0) 
        {
            iItemStatus = 2;
            Singleton<LogUtil>.Instance.SaveItemChangeInfo("BuyItem", itemData.sItemOriginalName, true);
            Singleton<HttpBusiness>.Instance.PostItemChangeInfo();
            
            if (itemData.iMoneyType == 2)
            {
                // Four specific tab/item pairs map to fixed ids for the prepaid log; any other
                // type 2 item logs id 0.
                int iItemPrepaidId = 0;
                if (iItemType == 0 && iItemIndex == 6)  iItemPrepaidId = 301;
                else if (iItemType == 1 && iItemIndex == 5 ) iItemPrepaidId = 304;
                else if (iItemType == 2 && iItemIndex == 6 ) iItemPrepaidId = 303;
                else if (iItemType == 3 && iItemIndex == 5 ) iItemPrepaidId = 302;
                        
                Singleton<LogUtil>.Instance.SavePrepaidInfo("Unknown", 0, itemData.GetPrice(0), "Unknown", iItemPrepaidId, string.Empty);
                Singleton<HttpBusiness>.Instance.PostPrepaidInfo();
            }
        }
        else
        {
            iItemStatus++;
        }

        UILabel lblPrice = listListBtnItem[iItemType][iItemIndex].GetComponent<Transform>().FindChild("LblPrice").GetComponent<UILabel>();
        UISprite spriteCoin = listListBtnItem[iItemType][iItemIndex].GetComponent<Transform>().FindChild("SpriteIcon").GetComponent<UISprite>();
        // Status 0 is reached here only from a locked item (-1 + 1). The item then shows its price
        // and its button is enabled.
        if (iItemStatus == 0)
        {
            if (itemData.iMoneyType == 0)
            {
                lblPrice.text = itemData.GetPrice(iItemStatus).ToString();
                lblPrice.transform.localPosition = vecLblPrice;
                spriteCoin.gameObject.SetActive(true);
            }
            else if (itemData.iMoneyType == 2)
            {
                lblPrice.text = "￥" + itemData.GetPrice(iItemStatus).ToString();
                lblPrice.transform.localPosition = Vector3.zero;
                spriteCoin.gameObject.SetActive(false);
            }
            listListBtnItem[iItemType][iItemIndex].GetComponent<UIButton>().isEnabled = true;
        }
        else if (iItemStatus == 1)
        {
            listListBtnItem[iItemType][iItemIndex].GetComponent<UISprite>().spriteName = "BtnEquip";
            listListBtnItem[iItemType][iItemIndex].GetComponent<UIButton>().normalSprite = "BtnEquip";
            lblPrice.gameObject.SetActive(false);
            spriteCoin.gameObject.SetActive(false);
            listListBtnItem[iItemType][iItemIndex].GetComponent<UIPlaySound>().audioClip = 
                (AudioClip)Resources.Load(Singleton<ResourceManager>.Instance.GetResourceByName("SFX_EQUIP"));
        }

        // Equipping hides the button and price, shows the equipped marker and updates the preview.
        if (iItemStatus == 2)
        {
            listListIconEquipped[iItemType][iItemIndex].gameObject.SetActive(true);
            listListBtnItem[iItemType][iItemIndex].gameObject.SetActive(false);
            lblPrice.gameObject.SetActive(false);
            spriteCoin.gameObject.SetActive(false);
            EquipItem(iItemType, iItemIndex);
            listListBtnItem[iItemType][iItemIndex].GetComponent<UIPlaySound>().audioClip = 
                (AudioClip)Resources.Load(Singleton<ResourceManager>.Instance.GetResourceByName("SFX_EQUIP"));
            
            // Demotes any other equipped item in the tab to bought, in the list, the UI and
            // VarManager. This runs before the clicked item's new status is stored below, so the
            // clicked item, still 0 or 1 in the list, is not demoted.
            for (int iChildIndex = 0; iChildIndex < listTabGrid[iItemType].childCount; iChildIndex++)
            {
                if (listListItemStatus[iItemType][iChildIndex] == 2)
                {
                    listListItemStatus[iItemType][iChildIndex] = 1;
                    listListIconEquipped[iItemType][iChildIndex].gameObject.SetActive(false);
                    listListBtnItem[iItemType][iChildIndex].gameObject.SetActive(true);
                    listListBtnItem[iItemType][iChildIndex].GetComponent<UISprite>().spriteName = "BtnEquip";
                    listListBtnItem[iItemType][iChildIndex].GetComponent<UIButton>().normalSprite = "BtnEquip";
                    listListBtnItem[iItemType][iChildIndex].GetComponent<Transform>().FindChild("LblPrice").GetComponent<UILabel>().gameObject.SetActive(false);
                    listListBtnItem[iItemType][iChildIndex].GetComponent<Transform>().FindChild("SpriteIcon").GetComponent<UISprite>().gameObject.SetActive(false);

                    FigureItemData tmpItemData = Singleton<FigureItemMgr>.Instance.GetItem(iItemType, iChildIndex);
                    Singleton<VarManager>.Instance.SetVar<int>(tmpItemData.sItemName, listListItemStatus[iItemType][iChildIndex]);
                }
            }
        }

        // Stored after the demotion loop; moving this line above the loop would demote the item
        // just equipped.
        listListItemStatus[iItemType][iItemIndex] = iItemStatus;
        Singleton<VarManager>.Instance.SetVar<int>(itemData.sItemName, iItemStatus);
        
        // Refreshes affordability now that the coin balance may have dropped.
        SetBtnEnable();
    }
    
    /// <summary>
    /// Shows the item on the preview layer for its tab. It also records the item's
    /// sItemOriginalName as the selected staff, mask, hat or outfit for tabs 0 to 3.
    /// </summary>
    private void EquipItem(int iItemType, int iItemIndex)
    {
        FigureItemData itemData = Singleton<FigureItemMgr>.Instance.GetItem(iItemType, iItemIndex);
        // Tab 2 item 0 hides that tab's preview layer instead of loading an animation.
        if (iItemType == 2 && iItemIndex == 0)
        {
            listCharacterEquip[iItemType].gameObject.SetActive(false);
        }
        else
        {
            listCharacterEquip[iItemType].gameObject.SetActive(true);
            // The animation library path is resolved from the item's original name plus
            // _ANIMATION. The idle clip plays from frame 0 only when the library contains it.
            string strAnimationName = Singleton<ResourceManager>.Instance.GetResourceByName(itemData.sItemOriginalName + "_ANIMATION");
            listCharacterEquip[iItemType].Library = Resources.Load(strAnimationName, typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
            if (listCharacterEquip[iItemType].GetClipByName("idle") != null)
            {
                listCharacterEquip[iItemType].PlayFromFrame("idle", 0);
            }
        }
        if (iItemType == 0)
        {
            Singleton<VarManager>.Instance.SetVar<string>("SelectedStaff", itemData.sItemOriginalName);
        }
        else if (iItemType == 1)
        {
            Singleton<VarManager>.Instance.SetVar<string>("SelectedMask", itemData.sItemOriginalName);
        }
        else if (iItemType == 2)
        {
            Singleton<VarManager>.Instance.SetVar<string>("SelectedHat", itemData.sItemOriginalName);
        }
        else if (iItemType == 3)
        {
            Singleton<VarManager>.Instance.SetVar<string>("SelectedOutfit", itemData.sItemOriginalName);
        }
    }

    /// <summary>
    /// The selected main tab is disabled, so it can't be clicked again, and stretched to 1.05 in y.
    /// The other tab is re-enabled at normal scale.
    /// </summary>
    void OnMainToggleClick(int iToggleIndex)
    {
        for (int i = 0; i < 2; i++)
        {
            if (i == iToggleIndex)
            {
                listBtnMainTab[i].GetComponent<UIButton>().isEnabled = false;
                listBtnMainTab[i].transform.localScale = new Vector3(1, 1.05f, 1);
            }
            else
            {
                listBtnMainTab[i].GetComponent<UIButton>().isEnabled = true;
                listBtnMainTab[i].transform.localScale = new Vector3(1, 1f, 1);
            }
        }
    }
    
    void OnCharacterToggleClick(int iToggleIndex)
    {
        // Saves the tab index so InitShopObject reopens on it, disables the selected tab button
        // and moves the scroll bar back to 0.
        Singleton<VarManager>.Instance.SetVar<int>("FigureShopTabIndex", iToggleIndex);
        for (int i = 0; i < 4; i++)
        {
            if (i == iToggleIndex)
            {
                listBtnCharacterTab[i].GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                listBtnCharacterTab[i].GetComponent<UIButton>().isEnabled = true;
            }
        }
        gameObject.transform.FindChild("PanelCharacterShop").FindChild("ScrollBar").GetComponent<UIScrollBar>().value = 0;
    }
}
