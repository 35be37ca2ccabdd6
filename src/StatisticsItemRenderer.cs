using UnityEngine;

/// <summary>
/// Shows a StatisticsItem's var name in the child UILabel named "Label" and its formatted value
/// beside it, in the one named "ValueLabel".
/// </summary>
public class StatisticsItemRenderer : MenuItemRenderer
{
    #region Protected

    protected override void _Init()
    {
        base._Init();
        // The labels must be found here before SetData, which writes to them.
        _label = WBTools.FindInChildrenByName<UILabel>(gameObject, "Label");
        _valueLabel = WBTools.FindInChildrenByName<UILabel>(gameObject, "ValueLabel");
    }

    #endregion

    #region Public

    public override void SetData(DataItem item)
    {
        _menuItem = item;
        _label.text = LanguageManager.Gets(statisticsItem.varName);
        _valueLabel.text = statisticsItem.formattedValue;
    }

    #endregion

    protected UILabel _label;
    protected UILabel _valueLabel;

    private StatisticsItem statisticsItem
    {
        get { return _menuItem as StatisticsItem; }
    }
}
