/*
 * Bridges StoreKitBinding and the shop. Start requests product data, and purchaseProduct starts a
 * store purchase only for the ItemCoin0 item and stores that item. The productPurchased callback
 * then passes the stored item to bugGoodsCallBack. The other callbacks only log.
 */
using UnityEngine;

public class StoreKitManager : MonoBehaviour
{

    string productsString = "com.zenvalor.brick.404";

    void Start()
    {
        StoreKitBinding.requestProductData(productsString);
    }

    /// <summary>
    /// Static so that the static purchaseProduct and the instance callback share the pending item;
    /// nothing here clears it.
    /// </summary>
    private static ItemData _itemData = null;

    public static void purchaseProduct(ItemData itemData)
    {
        if(StoreKitBinding.canMakePayments())
        {
            //打印日志
            Debug.Log("Purchase product");
            if ("ItemCoin0" == itemData.sItemName)
            {
                _itemData = itemData;
                StoreKitBinding.purchaseProduct("com.zenvalor.brick.404", 1);
                Debug.Log("dbg] itemData.sItemName = " + _itemData.sItemName);
            }
        }
    }

    void productPurchased(string reason)
    {
        Debug.Log("[dbg]in Unity productPurchased, " + reason);
        Debug.Log("objectName = " + gameObject.name);
        if (_itemData != null)
        {
            Debug.Log("[dbg] itemData.sItemName = " + _itemData.sItemName);
            new ShopPanelPopup().bugGoodsCallBack(_itemData);
        }
    }

    void productsReceived(string reason)
    {
        Debug.Log("in Unity productsReceived, " + reason);
    }

    void productPurchaseFailed(string reason)
    {
        Debug.Log("in Unity productPurchaseFailed, " + reason);
    }

}
