/*
 * Gives a text menu item's label a colour on top of the text the base renderer sets, taking the
 * colour from a ColoredMenuTextItem.
 */
using UnityEngine;

public class ColoredTextItemRenderer : TextItemRenderer
{
    #region Public

    public override void SetData(DataItem item)
    {
        // Stored before the base call so the coloredTextItem property below can read the item when
        // the colour is applied.
        _menuItem = item;
        base.SetData(item);
        _label.color = coloredTextItem.color;
    }

    #endregion

    /// <summary>
    /// Casts the stored item with `as`, so this is null when the item is some other DataItem type.
    /// </summary>
    private ColoredMenuTextItem coloredTextItem
    {
        get { return _menuItem as ColoredMenuTextItem; }
    }
}
