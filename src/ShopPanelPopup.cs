/*
 * Runs a four-tab shop popup. _Init finds each tab's purchase buttons, labels and level grids,
 * loads owned counts from VarManager, then hooks up clicks and paints the UI. Every item is
 * fetched from ItemMgr by tab number and child index, so a tab's children must follow ItemMgr's
 * order. BuyItem spends coins or diamonds, updates the per-tab count lists, saves them back as
 * vars and refreshes the buttons. bugGoodsCallBack grants paid packs, and CloseShop unhooks the
 * buy handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopPanelPopup : BasePopup
{
    private ShopBtn btnBack;
    /// <summary>
    /// Tab 0's items are direct children of its container, while tabs 1 to 3 point at the inner
    /// ShopPanel/Grid, so in each case childCount is the item count.
    /// </summary>
    private Transform tab0;
    private Transform tab1;
    private Transform tab2;
    //商城界面
    private Transform tab3;
    private List<ItemBuyBtn> listBtnTab0Item;
    /// <summary>
    /// Owned flag per tab 0 item; values above 0 are stored as 1, since these items are bought
    /// once.
    /// </summary>
    private List<int> listTab0ItemNum;
    private List<ItemBuyBtn> listBtnTab1Item;
    private List<UILabel> listLblTab1Item;
    /// <summary>
    /// Quantity per tab 1 item, mirrored in listLblTab1Item and raised by one per purchase.
    /// </summary>
    private List<int> listTab1ItemNum;
    //4种升级道具
    private List<ItemBuyBtn> listBtnTab2Item;
    private List<UILabel> listLblTab2Item;
    /// <summary>
    /// Level grids whose children are the level cells painted by SetItemLevel.
    /// </summary>
    private List<Transform> listGridTab2Item;
    /// <summary>
    /// Level per tab 2 upgrade: -1 is treated as locked, and 0 up to GetPriceMaxLevel are bought
    /// levels, never stored above the max.
    /// </summary>
    private List<int> listTab2ItemNum;
    //商城内容
    private List<ItemBuyBtn> listBtnTab3Item;
    //3个道具标签按钮
    private List<ShopTabBtn> listBtnShopTab;
    //升级道具是否解锁时的图片
    private string sLockedLevelSpriteName = "SkillGrid0";
    private string sUnlockedLevelSpriteName = "SkillGrid1";

    /// <summary>
    /// Order matters: GetShopData needs the tab transforms and tab 2 buttons from GetShopObject,
    /// and InitShopObject needs both the component lists and the counts.
    /// </summary>
    protected override void _Init()
    {
        btnBack = gameObject.transform.FindChild("BtnBack").GetComponent<ShopBtn>();
        btnBack.OnBtnClick += CloseShop;

        GetShopObject();
        GetShopData();
        InitShopObject();
    }

    void CloseShop()
    {
        // Returns without closing or unhooking while more than one popup is open.
        if (Singleton<PopupManager>.Instance.openPopupCount > 1)
            return;
        Singleton<PopupManager>.Instance._CloseTopPopup();

        btnBack.OnBtnClick -= CloseShop;

        // Removes the BuyItem handlers that InitShopObject added, looping over the same
        // childCounts so the indexes line up with the lists.
        for (int i = 0; i < tab0.childCount; i++)
        {
            listBtnTab0Item[i].OnBtnClick -= BuyItem;
        }
        for (int i = 0; i < tab1.childCount; i++)
        {
            listBtnTab1Item[i].OnBtnClick -= BuyItem;
        }
        for (int i = 0; i < tab2.childCount; i++)
        {
            listBtnTab2Item[i].OnBtnClick -= BuyItem;
        }
        for (int i = 0; i < tab3.childCount; i++)
        {
            listBtnTab3Item[i].OnBtnClick -= BuyItem;
        }

        // The CURTAIN_CLOSED handler only unregisters itself.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, CurtainClosed);
    }

    void CurtainClosed(BaseEvent evt)
    {
        // Skips removal when no EventManager instance exists.
        if (Singleton<EventManager>.exists)
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, CurtainClosed);
    }

    /// <summary>
    /// Fills the component lists by child index. Each item child must hold BtnPurchase, tab 1 items
    /// also need SpriteItemNumBg/LblItemNum, and tab 2 items need LblItemDescription and GridLevel;
    /// otherwise FindChild returns null and GetComponent throws.
    /// </summary>
    void GetShopObject()
    {
        listBtnTab0Item = new List<ItemBuyBtn>();
        tab0 = gameObject.transform.FindChild("ContainerShopTab0");
        for (int i = 0; i < tab0.childCount; i++)
        {
            listBtnTab0Item.Add(tab0.GetChild(i).FindChild("BtnPurchase").GetComponent<ItemBuyBtn>());
        }

        listBtnTab1Item = new List<ItemBuyBtn>();
        listLblTab1Item = new List<UILabel>();
        tab1 = gameObject.transform.FindChild("ContainerShopTab1").FindChild("ShopPanel").FindChild("Grid");
        for (int i = 0; i < tab1.childCount; i++)
        {
            listBtnTab1Item.Add(tab1.GetChild(i).FindChild("BtnPurchase").GetComponent<ItemBuyBtn>());
            listLblTab1Item.Add(tab1.GetChild(i).FindChild("SpriteItemNumBg").FindChild("LblItemNum").GetComponent<UILabel>());
        }

        listBtnTab2Item = new List<ItemBuyBtn>();
        listLblTab2Item = new List<UILabel>();
        listGridTab2Item = new List<Transform>();
        tab2 = gameObject.transform.FindChild("ContainerShopTab2").FindChild("ShopPanel").FindChild("Grid");
        for (int i = 0; i < tab2.childCount; i++)
        {
            listBtnTab2Item.Add(tab2.GetChild(i).FindChild("BtnPurchase").GetComponent<ItemBuyBtn>());
            listLblTab2Item.Add(tab2.GetChild(i).FindChild("LblItemDescription").GetComponent<UILabel>());
            listGridTab2Item.Add(tab2.GetChild(i).FindChild("GridLevel"));
        }

        listBtnTab3Item = new List<ItemBuyBtn>();
        tab3 = gameObject.transform.FindChild("ContainerShopTab3").FindChild("ShopPanel").FindChild("Grid");
        for (int i = 0; i < tab3.childCount; i++)
        {
            listBtnTab3Item.Add(tab3.GetChild(i).FindChild("BtnPurchase").GetComponent<ItemBuyBtn>());
        }

        listBtnShopTab = new List<ShopTabBtn>();
        Transform tabGroup = gameObject.transform.FindChild("TabGroup");
        // Only the first three TabGroup children are used, so the group needs at least three.
        for (int i = 0; i < 3; i++)
        {
            listBtnShopTab.Add(tabGroup.GetChild(i).GetComponent<ShopTabBtn>());
        }
    }

    /// <summary>
    /// Each count is read from the var named by the item's sItemName, with the item taken from
    /// ItemMgr by tab number and child position.
    /// </summary>
    void GetShopData()
    {
        listTab0ItemNum = new List<int>();
        for (int i = 0; i < tab0.childCount; i++)
        {
            listTab0ItemNum.Add(Singleton<VarManager>.Instance.GetVar<int>(Singleton<ItemMgr>.Instance.GetItem(0, i).sItemName));
            if (listTab0ItemNum[i] > 0)
                listTab0ItemNum[i] = 1;
        }

        listTab1ItemNum = new List<int>();
        for (int i = 0; i < tab1.childCount; i++)
        {
            listTab1ItemNum.Add(Singleton<VarManager>.Instance.GetVar<int>(Singleton<ItemMgr>.Instance.GetItem(1, i).sItemName));
        }

        listTab2ItemNum = new List<int>();
        for (int i = 0; i < tab2.childCount; i++)
        {
            listTab2ItemNum.Add(Singleton<VarManager>.Instance.GetVar<int>(Singleton<ItemMgr>.Instance.GetItem(2, i).sItemName));
            ItemData itemData = Singleton<ItemMgr>.Instance.GetItem(2, i);
            // Levels at or above the max are clamped and the upgrade button is disabled; e.g. a
            // stored 5 with a max of 4 becomes 4.
            if (listTab2ItemNum[i] >= itemData.GetPriceMaxLevel())
            {
                listTab2ItemNum[i] = itemData.GetPriceMaxLevel();
                listBtnTab2Item[i].GetComponent<UIButton>().isEnabled = false;
            }
        }
    }

    void InitShopObject()
    {
        for (int i = 0; i < tab0.childCount; i++)
        {
            listBtnTab0Item[i].OnBtnClick += BuyItem;
            // Bought one-time items get a disabled button and the purchased price label.
            if (listTab0ItemNum[i] > 0)
            {
                listBtnTab0Item[i].GetComponent<UIButton>().isEnabled = false;
                listBtnTab0Item[i].transform.FindChild("LblPrice").GetComponent<UILabel>().text = "已购买";
            }
        }
        for (int i = 0; i < tab1.childCount; i++)
        {
            listBtnTab1Item[i].OnBtnClick += BuyItem;
            listLblTab1Item[i].text = listTab1ItemNum[i].ToString();
        }
        for (int i = 0; i < tab2.childCount; i++)
        {
            listBtnTab2Item[i].OnBtnClick += BuyItem;
            // SetItemLevel also calls SetPriceLevel on the item before showing its price.
            SetItemLevel(2, i, listTab2ItemNum[i]);
        }
        for (int i = 0; i < tab3.childCount; i++)
        {
            listBtnTab3Item[i].OnBtnClick += BuyItem;
        }
        for (int i = 0; i < 3; i++)
        {
            listBtnShopTab[i].OnBtnClick += OnToggleClick;
        }
        //设现在显示的标签
        int iTab = Singleton<VarManager>.Instance.GetVar<int>("ShopTabIndex");

        // ShopTabIndex is 1-based: toggle i starts active when the value equals i + 1. For
        // example, a value of 2 activates the second toggle, and OnToggleClick(2) disables button
        // 1.
        for (int i = 0; i < 3; i++)
        {
            listBtnShopTab[i].GetComponent<UIToggle>().startsActive = (iTab == i + 1);
        }

        // Also saves the index back and zeroes the scroll bar.
        OnToggleClick(iTab);

        // Runs after SetItemLevel has set each upgrade's price level, so affordability uses
        // current prices.
        SetBtnEnable();
    }

    /// <summary>
    /// Paints one upgrade for a level. The first iLevel grid cells get the unlocked sprite, e.g.
    /// level 2 lights cells 0 and 1. Level -1 hides the price and icon and shows the unlock text, a
    /// level below max shows the price, and max shows LV.MAX.
    /// </summary>
    void SetItemLevel(int iItemType, int iItemIndex, int iLevel)
    {
        // Only tab 2 items have levels; other types change nothing.
        if (iItemType != 2)
            return;

        ItemData itemData = Singleton<ItemMgr>.Instance.GetItem(iItemType, iItemIndex);
        itemData.SetPriceLevel(iLevel);

        UILabel lb = listBtnTab2Item[iItemIndex].transform.FindChild("LblPrice").GetComponent<UILabel>();
        UISprite sp = listBtnTab2Item[iItemIndex].transform.FindChild("SpriteIcon").GetComponent<UISprite>();
        //设置等级图片
        for (int i = 0; i < listGridTab2Item[iItemIndex].childCount; i++)
        {
            UISprite spLevel = listGridTab2Item[iItemIndex].GetChild(i).GetComponent<UISprite>();
            if (i < iLevel)
            {
                spLevel.spriteName = sUnlockedLevelSpriteName;
            }
            else
            {
                spLevel.spriteName = sLockedLevelSpriteName;
            }
        }
        //设置道具的标签和说明
        if (iLevel == -1)
        {
            lb.gameObject.SetActive(false);
            lb.transform.localPosition = Vector3.zero;
            sp.gameObject.SetActive(false);
            // This sprite is what shows, since SetBtnEnable keeps buttons with a negative level
            // disabled.
            listBtnTab2Item[iItemIndex].GetComponent<UIButton>().disabledSprite = "BtnLocked";
        }
        else if (iLevel < itemData.GetPriceMaxLevel())
        {
            lb.text = itemData.GetPrice().ToString();
        }
        else
        {
            // At max the disabled sprite is set to normalSprite, so the disabled button keeps its
            // normal look.
            lb.text = "LV.MAX";
            sp.gameObject.SetActive(false);
            lb.transform.localPosition = Vector3.zero;
            //满级了, 不能购买
            listBtnTab2Item[iItemIndex].GetComponent<UIButton>().disabledSprite = listBtnTab2Item[iItemIndex].GetComponent<UIButton>().normalSprite;
        }

        if (iLevel == -1)
        {
            listLblTab2Item[iItemIndex].text = itemData.GetUnlockDesc();
        }
        else
        {
            listLblTab2Item[iItemIndex].text = itemData.GetItemDesc();
        }
    }

    /// <summary>
    /// Tab 1 buttons are enabled when coins cover the price. Tab 2 buttons are enabled when the
    /// level is 0 or more, below max, and the coins cover the price; e.g. level 3 of max 3 stays
    /// disabled at any balance. Tab 0 and tab 3 buttons are left alone.
    /// </summary>
    void SetBtnEnable()
    {
        bool result = true;
        int _iCoin = Singleton<VarManager>.Instance.GetVar<int>("Coins");
        for (int i = 0; i < tab1.childCount; i++)
        {
            result = (_iCoin >= Singleton<ItemMgr>.Instance.GetItem(1, i).GetPrice());
            listBtnTab1Item[i].GetComponent<UIButton>().isEnabled = result;
        }
        for (int i = 0; i < tab2.childCount; i++)
        {
            ItemData itemData = Singleton<ItemMgr>.Instance.GetItem(2, i);
            // Counts are read by itemData.iItemIndex, which must equal i for each button to match
            // its own count.
            result = (listTab2ItemNum[itemData.iItemIndex] < itemData.GetPriceMaxLevel() &&
            listTab2ItemNum[itemData.iItemIndex] >= 0);
            result = result && (_iCoin >= Singleton<ItemMgr>.Instance.GetItem(2, i).GetPrice());
            listBtnTab2Item[i].GetComponent<UIButton>().isEnabled = result;
        }
    }

    /// <summary>
    /// Handler for every ItemBuyBtn click. It checks the balance for the item's money type, deducts
    /// the price with AddToVar and logs the coin change. It then updates, saves and repaints the
    /// tab's record.
    /// </summary>
    void BuyItem(int iItemType, int iItemIndex)
    {
        ItemData itemData = Singleton<ItemMgr>.Instance.GetItem(iItemType, iItemIndex);

        int _iCoin = Singleton<VarManager>.Instance.GetVar<int>("Coins");
        int _iDiamond = Singleton<VarManager>.Instance.GetVar<int>("Diamond");

        int iCoin = 0;
        int iDiamond = 0;

        //扣钱
        if (itemData.iMoneyType == 0)
        {
            // A short balance returns before anything changes; e.g. 300 coins against a price of
            // 500 leaves all state as it was.
            if (_iCoin < itemData.GetPrice())
                return;
            else
                iCoin = 0 - itemData.GetPrice();
        }
        else if (itemData.iMoneyType == 1)
        {
            if (_iDiamond < itemData.GetPrice())
                return;
            else
                iDiamond = 0 - itemData.GetPrice();
        }
        else if (itemData.iMoneyType == 2)
        {
            // Types other than 0, 1 and 2 fall through with both deltas at 0.
            return;
        }
        // Both vars are written each time; the currency not spent gets a delta of 0.
        Singleton<VarManager>.Instance.AddToVar<int>("Coins", iCoin);
        Singleton<VarManager>.Instance.AddToVar<int>("Diamond", iDiamond);

        if (iCoin > 0)
        {
            //添加日志信息
            Singleton<LogUtil>.Instance.SaveGoldChangeInfo("BuyCoin", iCoin,
            Singleton<VarManager>.Instance.GetVar<int>("Coins"));
            //发送日志信息
            Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();
        }
        else if (iCoin < 0)
        {
            // For a coin price of 500, iCoin is -500 and is logged with the new balance before
            // posting.
            Singleton<LogUtil>.Instance.SaveGoldChangeInfo("BuyItem", iCoin,
            Singleton<VarManager>.Instance.GetVar<int>("Coins"));
            Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();
        }

        //更新订单记录
        if (itemData.iItemType == 0)
        {
            listTab0ItemNum[itemData.iItemIndex] = 1;
            Singleton<VarManager>.Instance.SetVar<int>(itemData.sItemName, listTab0ItemNum[itemData.iItemIndex]);
            listBtnTab0Item[itemData.iItemIndex].GetComponent<UIButton>().isEnabled = false;
            listBtnTab0Item[itemData.iItemIndex].transform.FindChild("LblPrice").GetComponent<UILabel>().text = "已购买";
        }

        if (itemData.iItemType == 1)
        {
            // Consumables stack: each purchase adds one, refreshes the label and var, and logs and
            // posts the item change.
            listTab1ItemNum[itemData.iItemIndex]++;
            listLblTab1Item[itemData.iItemIndex].text = listTab1ItemNum[itemData.iItemIndex].ToString();
            Singleton<VarManager>.Instance.SetVar<int>(itemData.sItemName, listTab1ItemNum[itemData.iItemIndex]);
            Singleton<LogUtil>.Instance.SaveItemChangeInfo("BuyItem", itemData.sItemName, true);
            Singleton<HttpBusiness>.Instance.PostItemChangeInfo();
        }
        else if (itemData.iItemType == 2)
        {
            // Adds one level, capped at max; e.g. level 2 of max 3 becomes 3. SetItemLevel
            // repaints and sets the price level before the var is saved and SetBtnEnable rechecks.
            listTab2ItemNum[itemData.iItemIndex]++;
            if (listTab2ItemNum[itemData.iItemIndex] >= itemData.GetPriceMaxLevel())
            {
                listTab2ItemNum[itemData.iItemIndex] = itemData.GetPriceMaxLevel();
            }
            SetItemLevel(itemData.iItemType, itemData.iItemIndex, listTab2ItemNum[itemData.iItemIndex]);
            Singleton<VarManager>.Instance.SetVar<int>(itemData.sItemName, listTab2ItemNum[itemData.iItemIndex]);
        }
        //设置按钮是否可操作
        SetBtnEnable();
    }

    /// <summary>
    /// 购买物品成功, data为购买的物品
    /// </summary>
    /// <param name="data"></param>
    public void bugGoodsCallBack(object data)
    {
        // Grants a paid pack chosen by sItemName. Each branch sets coins, diamonds and a product
        // id, e.g. ItemCoin1 gives 17000 coins with id 403. A name not listed grants nothing but
        // is still logged with id 0, and a null or non-ItemData argument does nothing.
        ItemData curItemData = data as ItemData;
        if (curItemData != null)
        {
            Debug.Log("[dbg] bugGoodCallBack");
            int _iCoin = Singleton<VarManager>.Instance.GetVar<int>("Coins");
            int _iDiamond = Singleton<VarManager>.Instance.GetVar<int>("Diamond");

            int iCoin = 0;
            int iDiamond = 0;
            int iProductId = 0;

            if (curItemData.sItemName == "ItemNewPlayerPresent")
            {
                iCoin = 5000;
                iDiamond += 6;
                // The new-player pack also adds two to the count of tab 1's second item and saves
                // it under ItemBeginDash.
                listTab1ItemNum[1] += 2;
                //更新订单记录
                Singleton<VarManager>.Instance.SetVar<int>("ItemBeginDash", listTab1ItemNum[1]);
                listLblTab1Item[1].text = listTab1ItemNum[1].ToString();

                iProductId = 201;
            }
            else if (curItemData.sItemName == "ItemCoin0")
            {
                //Extra gold
                Debug.Log("[dbg] bugGoodCallBack VarName.ITEM_COIN_0");
                iCoin = 35000;
                iProductId = 404;
            }
            else if (curItemData.sItemName == "ItemCoin1")
            {
                iCoin = 17000;
                iProductId = 403;
            }
            else if (curItemData.sItemName == "ItemCoin2")
            {
                iCoin = 5600;
                iProductId = 402;
            }
            else if (curItemData.sItemName == "ItemCoin3")
            {
                iCoin = 2200;
                iProductId = 401;
            }
            else if (curItemData.sItemName == "ItemDiamond0")
            {
                iDiamond = 40;
                iProductId = 504;
            }
            else if (curItemData.sItemName == "ItemDiamond1")
            {
                iDiamond = 19;
                iProductId = 503;
            }
            else if (curItemData.sItemName == "ItemDiamond2")
            {
                iDiamond = 6;
                iProductId = 502;
            }
            else if (curItemData.sItemName == "ItemDiamond3")
            {
                iDiamond = 2;
                iProductId = 501;
            }

            //添加日志信息
            Singleton<LogUtil>.Instance.SavePrepaidInfo("Unknown", iDiamond, curItemData.GetPrice(), "Unknown", iProductId, string.Empty);
            //发送日志信息
            Singleton<HttpBusiness>.Instance.PostPrepaidInfo();

            // Both grants are added after the prepaid record is posted; a positive coin grant is
            // also logged as BuyCoin.
            Singleton<VarManager>.Instance.AddToVar<int>("Coins", iCoin);
            Singleton<VarManager>.Instance.AddToVar<int>("Diamond", iDiamond);

            if (iCoin > 0)
            {
                //添加日志信息
                Singleton<LogUtil>.Instance.SaveGoldChangeInfo("BuyCoin", iCoin,
                Singleton<VarManager>.Instance.GetVar<int>("Coins"));
                //发送日志信息
                Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();
            }
            else if (iCoin < 0)
            {
                Singleton<LogUtil>.Instance.SaveGoldChangeInfo("BuyItem", iCoin,
                Singleton<VarManager>.Instance.GetVar<int>("Coins"));
                Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();
            }

            //更新订单记录
            if (curItemData.iItemType == 0)
            {
                // A one-time item type is marked owned exactly as BuyItem does.
                listTab0ItemNum[curItemData.iItemIndex] = 1;
                Singleton<VarManager>.Instance.SetVar<int>(curItemData.sItemName, listTab0ItemNum[curItemData.iItemIndex]);
                listBtnTab0Item[curItemData.iItemIndex].GetComponent<UIButton>().isEnabled = false;
                listBtnTab0Item[curItemData.iItemIndex].transform.FindChild("LblPrice").GetComponent<UILabel>().text = "已购买";
            }
        }
    }

    /// <summary>
    /// Takes the 1-based tabIndex from ShopTabBtn and saves it before decrementing. The current
    /// tab's button is then disabled and the others enabled; e.g. index 1 disables button 0.
    /// </summary>
    void OnToggleClick(int iToggleIndex)
    {
        //记录道具标签
        Singleton<VarManager>.Instance.SetVar<int>("ShopTabIndex", iToggleIndex);

        iToggleIndex--;
        for (int i = 0; i < 3; i++)
        {
            if (i == iToggleIndex)
            {
                listBtnShopTab[i].GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                listBtnShopTab[i].GetComponent<UIButton>().isEnabled = true;
            }
        }

        //归零滚动条
        gameObject.transform.FindChild("ScrollBar").GetComponent<UIScrollBar>().value = 0;
    }
}
