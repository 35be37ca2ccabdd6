/*
 * Base shop entry tied to one variable name. That name is also the language key for the title, and
 * the description key appends "DESCRIPTION" to it. Items are unlocked unless a subclass overrides
 * locked.
 */
using UnityEngine;

[System.Serializable]
public class ShopItem : MenuDataItem
{
    public string varName;

    public ShopItem(string varNameIn, string idIn) : base(idIn)
    {
        varName = varNameIn;
    }

    public virtual bool locked { get { return false; } }
    public virtual string itemName { get { return Singleton<LanguageManager>.Instance.GetById(varName); } }
    public virtual string itemDescription { get { return Singleton<LanguageManager>.Instance.GetById(varName + "DESCRIPTION"); } }
}
