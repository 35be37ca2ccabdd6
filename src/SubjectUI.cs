/*
 * Two plain holders: a sprite name with its pixel size, used in TaskCondition's icon table, and a
 * component exposing title and condition labels.
 */
using System;
using UnityEngine;

public class ConditionOrnament : UnityEngine.Object
{
    public ConditionOrnament(string sprite, int width, int height)
    {
        this.sprite = sprite;
        this.width = width;
        this.height = height;
    }

    public int width;
    public int height;
    public string sprite = string.Empty;
}

public class SubjectUI: MonoBehaviour
{
    public UILabel title;
    public UILabel condition;
}
