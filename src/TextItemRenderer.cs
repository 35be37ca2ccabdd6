/*
 * Renders a plain text menu item. Init finds the child UILabel named "Label", and SetData writes
 * the item's text into it.
 */
using UnityEngine;

public class TextItemRenderer : MenuItemRenderer
{
    #region Protected

    protected override void _Init()
    {
        base._Init();
        // _label is protected so subclasses can style it. It is null until this runs, so SetData
        // depends on _Init having run first.
        _label = WBTools.FindInChildrenByName<UILabel>(gameObject, "Label");
    }

    #endregion

    #region Public

    public override void SetData(DataItem item)
    {
        _menuItem = item;
        // The item is cast with `as MenuTextItem` through the textItem property.
        _label.text = textItem.text;
    }

    #endregion

    protected UILabel _label;

    private MenuTextItem textItem
    {
        get { return _menuItem as MenuTextItem; }
    }
}
