/*
 * Drives one condition widget: a text label plus an icon that stays hidden until SetSprite shows
 * it. SetSprite looks up the icon's sprite name and size by ornament type in a table that Start
 * fills.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskCondition: MonoBehaviour
{
    const string _lifeSprite = "icon_hongxin";
    const string _brickSprite = "icon_zhuankuai";
    const string _heightSprite = "icon_xiaojiantou";
    /// <summary>
    /// Filled once in Start; Add would throw on a duplicate key if it were filled again.
    /// </summary>
    Dictionary<CondOrnamentType, ConditionOrnament> _ornDict = new Dictionary<CondOrnamentType, ConditionOrnament>();
    public UISprite ornament1;

    public UILabel conditionLabel;

    void Start()
    {
        _InitOrnamentDict();
        if (ornament1 != null)
        {
            ornament1.enabled = false;
        }
    }

    /// <summary>
    /// The type must be one registered in _InitOrnamentDict.
    /// </summary>
    public void SetSprite(CondOrnamentType type) 
    {
        if (ornament1 == null)
        {
            return;
        }
        ornament1.enabled = true;
        ornament1.spriteName = _ornDict[type].sprite;
        ornament1.width = _ornDict[type].width;
        ornament1.height = _ornDict[type].height;
    }

    private void _InitOrnamentDict() 
    {
        // Each entry is a sprite name with width and height in pixels.
        ConditionOrnament brickOrn = new ConditionOrnament(_brickSprite, 30, 44);
        _ornDict.Add(CondOrnamentType.BRICK, brickOrn);

        ConditionOrnament lifeOrn = new ConditionOrnament(_lifeSprite, 43, 38);
        _ornDict.Add(CondOrnamentType.LIFE, lifeOrn);

        ConditionOrnament heightOrn = new ConditionOrnament(_heightSprite, 28, 38);
        _ornDict.Add(CondOrnamentType.HEIGHT, heightOrn);
    }
}
