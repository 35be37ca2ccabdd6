/*
 * Adds a rising line to the classic rules: the stage fails once the line reaches the tower height.
 * Init parses paired speed and time tables. Enter resets the schedule and spawns the line.
 * FixedUpdate raises the line and changes its speed as elapsed time passes each table entry.
 * Success and Exit destroy the line, which also stops FixedUpdate from moving it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SpeedSubject : ClassicSubject
{
    const float _initSpeed = 1f;

    List<float> speedList;
    List<float> timeList;

    float _countTime = 0f;
    GameObject _speedLine;
    float _speed;
    int _stArrIndex = 0;

	public SpeedSubject() : base()
	{
	}

    public override void Init(SubjectData subData)
    {
        base.Init(subData);
        speedList = NETools.ParseStrList<float>(subData.speedArray);
        timeList = NETools.ParseStrList<float>(subData.timeArray);
        // A count mismatch is only logged; loading goes on.
        if (speedList.Count != timeList.Count)
        {
            Debug.LogWarning("Table Error : speedArray Count is different of the count of timeArray");
        }
    }

    public override void Enter()
    {
        base.Enter();
        _stArrIndex = 0;
        _countTime = 0f;
        // The line rises at 1 unit per second until the first table time is reached.
        _speed = _initSpeed;
        _speedLine = Singleton<ResourceManager>.Instance.InstantiateByName("SPEED_LIMIT_LINE", new Vector3(0f, 0f, 5f), Singleton<SceneManager>.Instance.GetObject("GameWorld"));
    }

    public override bool Failed()
    {
        // Fails once the line reaches or passes the current tower height; a won stage has destroyed
        // its line.
        if (base.Failed() || (_speedLine != null && _speedLine.transform.position.y >= Singleton<VarManager>.Instance.GetVar<float>("Height")))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public override bool Successful()
    {
        if (base.Successful())
        {
            _DestroyLine();
            return true;
        }
        else
        {
            return false;
        }
    }

    public override void Exit()
    {
        base.Exit();
        _DestroyLine();
    }

    private void _DestroyLine()
    {
        if (_speedLine != null)
        {
            GameObject.Destroy(_speedLine);
            _speedLine = null; 
        }
    }

    void FixedUpdate()
    {
        if (_speedLine != null)
        {
            _countTime += Time.fixedDeltaTime;
            Vector3 pos = _speedLine.transform.position;
            pos.y += _speed * Time.fixedDeltaTime;
            _speedLine.transform.position = pos;
            // With times [5, 10] and speeds [2, 3], the speed becomes 2 at 5 s and the index moves
            // to 1. At 10 s the speed becomes 3 and the index stays on the last entry, so the
            // speed stays 3.
            if (_countTime >= timeList[_stArrIndex])
            {
                _speed = speedList[_stArrIndex];
                if (_stArrIndex < timeList.Count - 1)
                {
                    _stArrIndex++;
                }
            }
        }
    }
}
