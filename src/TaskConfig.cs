/*
 * Height-triggered config entries, plus a cursor list that releases them. Each entry carries the
 * height at which it fires. TaskConfigList hands entries out in insertion order, one per call,
 * once the given height reaches the next entry's height.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskConfig
{
    public float height;

    public TaskConfig(float h = 0f)
    {
        height = h;
    }
}

public class EnemyConfig : TaskConfig
{
    public float spawnedHeight;
    public int level;
    public int type;

    public EnemyConfig() : base(0f)
    {
    }

    public EnemyConfig(float height, int level, int type) : base(height)
    {
        // Holds the same value as the base height field.
        spawnedHeight = height;
        this.level = level;
        this.type = type;
    }
}

public class NormalConfig : TaskConfig
{
    public float value;

    public NormalConfig() : base(0f)
    {
    }

    public NormalConfig(float h, float v) : base(h)
    {
        value = v;
    }
}

public class MagicConfig : TaskConfig
{
    public int value;

    public MagicConfig() : base(0f)
    {
    }

    public MagicConfig(float h, int v) : base(h)
    {
        value = v;
    }
}

public class TaskConfigList<TConfig> where TConfig : TaskConfig
{
    protected int _index;
    protected List<TConfig> _config = new List<TConfig>();

    public virtual void AddConfig(TConfig conf)
    {
        _config.Add(conf);
    }

    /// <summary>
    /// With entries at 10 and 20, height 15 returns the first entry and advances the cursor.
    /// Calling again with 15 returns false, and height 25 then returns the second. Only one entry
    /// is released per call, so entries need ascending heights. On false, conf is left unchanged.
    /// </summary>
    public bool GetConfigByHeight(float height, ref TConfig conf)
    {
        if (_index >= _config.Count)
        {
            return false;
        }
        if (_config.Count > _index && _config[_index].height <= height)
        {
            _index++;
            conf = _config[_index - 1];
            return true;
        }
        return false;
    }

    public void Clear()
    {
        _index = 0;
        _config.Clear();
    }

    /// <summary>
    /// Rewinds the cursor but keeps the entries; Clear also drops them.
    /// </summary>
    public void Reset()
    {
        _index = 0;
    }
}
