using UnityEngine;

/// <summary>
/// Shows a StatisticsItem's var name in the child UILabel named "Label", as TextItemRenderer shows its
/// text, and its formatted value beside it, in the one named "ValueLabel".
/// </summary>
public class StatisticsItemRenderer : TextItemRenderer
{
    #region Protected

    protected override void _Init()
    {
        base._Init();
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

    protected UILabel _valueLabel;

    private StatisticsItem statisticsItem
    {
        get { return _menuItem as StatisticsItem; }
    }
}
