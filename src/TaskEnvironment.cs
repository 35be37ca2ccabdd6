/*
 * Parses a stage's wind, brick speed, power-up and enemy strings into four height-ordered config
 * lists. On each height update it releases at most one due entry per list and applies it.
 * InitConfig clears and reloads the lists, Reset rewinds them for a restart, and Clear empties
 * them.
 */
using UnityEngine;
using System;

public class TaskEnvironment
{
    private TaskConfigList<NormalConfig> _windConfigList = new TaskConfigList<NormalConfig>();
    private TaskConfigList<NormalConfig> _brickSpeedConfigList = new TaskConfigList<NormalConfig>();
    private TaskConfigList<MagicConfig> _magicConfigList = new TaskConfigList<MagicConfig>();
    private TaskConfigList<EnemyConfig> _enemyCnofigList = new TaskConfigList<EnemyConfig>();

    public void InitConfig(SubjectData subjectData)
    {
        Clear();
        if (subjectData.windConfig != string.Empty)
        {
            // For example, "10H2.5;30H4" yields a wind force of 2.5 at height 10 and 4 at height
            // 30.
            string[] entries = subjectData.windConfig.Split(new char[] { ';' });
            if (entries != null && entries.Length > 0)
            {
                foreach (string entry in entries)
                {
                    string[] parts = entry.Split(new char[] { 'H' });
                    float height = float.Parse(parts[0]);
                    float value = float.Parse(parts[1]);
                    _windConfigList.AddConfig(new NormalConfig(height, value));
                }
            }
        }

        if (subjectData.brickSpeedConfig != string.Empty)
        {
            string[] entries = subjectData.brickSpeedConfig.Split(new char[] { ';' });
            if (entries != null && entries.Length > 0)
            {
                foreach (string entry in entries)
                {
                    string[] parts = entry.Split(new char[] { 'H' });
                    float height = float.Parse(parts[0]);
                    float value = float.Parse(parts[1]);
                    _brickSpeedConfigList.AddConfig(new NormalConfig(height, value));
                }
            }
        }

        if (subjectData.magicConfig != string.Empty)
        {
            string[] entries = subjectData.magicConfig.Split(new char[] { ';' });
            if (entries != null && entries.Length > 0)
            {
                foreach (string entry in entries)
                {
                    string[] parts = entry.Split(new char[] { 'H' });
                    float height = float.Parse(parts[0]);
                    // Power-up entries parse their value as an int, which is passed on as the
                    // power-up type.
                    int value = int.Parse(parts[1]);
                    _magicConfigList.AddConfig(new MagicConfig(height, value));
                }
            }
        }

        if (subjectData.enemyConfig != string.Empty)
        {
            string[] entries = subjectData.enemyConfig.Split(new char[] { ';' });
            if (entries != null && entries.Length > 0)
            {
                foreach (string entry in entries)
                {
                    // Enemy entries are height,type,level; for example "50,1,2" gives height 50,
                    // type 1, level 2. The constructor takes level before type.
                    string[] parts = entry.Split(new char[] { ',' });
                    float height = float.Parse(parts[0]);
                    int type = int.Parse(parts[1]);
                    int level = int.Parse(parts[2]);
                    _enemyCnofigList.AddConfig(new EnemyConfig(height, level, type));
                }
            }
        }
    }

    public void UpdateEnvironment(float height)
    {
        // This default object is only replaced when an entry is due; it is used only when the call
        // returns true.
        NormalConfig windConf = new NormalConfig();
        bool windChanged = _windConfigList.GetConfigByHeight(height, ref windConf);
        if (windChanged)
        {
            // The event data is the boolean true; the new force goes through the WindForce
            // variable.
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.WIND_STATE_CHANGED, windChanged));
            Singleton<VarManager>.Instance.SetVar<float>("WindForce", windConf.value);
        }

        NormalConfig speedConf = new NormalConfig();
        if (_brickSpeedConfigList.GetConfigByHeight(height, ref speedConf))
        {
            Singleton<VarManager>.Instance.SetVar<float>("BrickDropSpeed", speedConf.value);
        }

        MagicConfig magicConf = new MagicConfig();
        if (_magicConfigList.GetConfigByHeight(height, ref magicConf))
        {
            Singleton<PowerUpManager>.Instance.SpawnPowerUpByType(magicConf.value);
        }

        EnemyConfig enemyConf = new EnemyConfig();
        if (_enemyCnofigList.GetConfigByHeight(height, ref enemyConf))
        {
            // The height passed here is the entry's trigger height.
            Singleton<EnemyManager>.Instance.TriggerEnemyForTask(enemyConf.type, enemyConf.level, enemyConf.height);
        }
    }

    public void Clear()
    {
        _windConfigList.Clear();
        _magicConfigList.Clear();
        _brickSpeedConfigList.Clear();
        _enemyCnofigList.Clear();
    }

    public void Reset()
    {
        _windConfigList.Reset();
        _magicConfigList.Reset();
        _brickSpeedConfigList.Reset();
        _enemyCnofigList.Reset();
    }
}
