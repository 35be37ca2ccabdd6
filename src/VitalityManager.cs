/*
 * Regains one vitality point per ten minutes, up to a cap of five, and shows a countdown to the
 * next point. Vitality and the last refill time live in VarManager as VITALITY and
 * DEC_VITALITY_TIME. Start credits the time passed since then, and a once-per-second invoke runs
 * the countdown. Each START_GAME event spends a point, and resuming from pause reruns Start to
 * catch up.
 */
using UnityEngine;
using System;
using System.Globalization;

public class VitalityManager : Singleton<VitalityManager>
{
	public const int vitalityLimit = 5;
	public UILabel timeCountLabel;
	
	private TimeSpan timer;
	private int _minute;
	private int _second;
	
	private bool _countingTime;
	
	void OnDestroy()
	{
		if (Singleton<EventManager>.exists) 
		{
			Singleton<EventManager>.Instance.RemoveEventListener (GameEvent.START_GAME, _HandleStartGame);
		}
	}
	
	// Use this for initialization
	void Start ()
	{	
		if(timeCountLabel == null)
		{
			Debug.LogWarning("TimeCountLabel is null in VitalityManager");
			
			return;
		}
		
		string decTime = Singleton<VarManager>.Instance.GetVar<string>("DEC_VITALITY_TIME");

		if(decTime == null || decTime == string.Empty)
		{
			decTime = DateTime.Now.ToString(CultureInfo.InvariantCulture);
		}
		

		DateTime lastTime = DateTime.Parse (decTime, CultureInfo.InvariantCulture);
		// A stored time equal to or later than now counts as no elapsed time.
		if(DateTime.Now.CompareTo(lastTime) <= 0)
		{
			lastTime = DateTime.Now;
		}
		
		timer = DateTime.Now - lastTime;
		
		// One point is credited per whole ten minutes, so 25 minutes gives 2. The stored time then
		// moves forward 20 minutes, overwriting the time AddToVitality just saved, so the leftover
		// 5 minutes still count.
		int points = ((int)timer.TotalMinutes) / 10;
		AddToVitality (points);
		if(points > 0)
		{
			Singleton<VarManager>.Instance.SetVar<string>( "DEC_VITALITY_TIME", lastTime.AddMinutes(points * 10).ToString(CultureInfo.InvariantCulture) );
		}
		
		// Time left to the next point: 3m20s elapsed gives 06:40, while 3m00s gives 60 seconds,
		// which is folded to 07:00.
		_minute = 10 - timer.Minutes%10;
		_second = 60 - timer.Seconds;

		if (_second < 60) 
		{
			_minute -= 1;
		} 
		else 
		{
			_second = 0;
		}

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleStartGame);
		
		int vitality = Singleton<VarManager>.Instance.GetVar<int>("VITALITY");

		if(vitality < vitalityLimit)
		{
			InvokeRepeating ("_DecreaseTime", 0.0f, 1.0f);
			_countingTime = true;
		}
		else
		{
			_countingTime = false;
		}
		
		timeCountLabel.gameObject.SetActive(_countingTime);
	}

	bool _CountingTime
	{
		get { return _countingTime; }
		set { 
			// Only a change from stopped to running resets the stored time and starts a fresh
			// 10:00 countdown; setting true while already running changes nothing.
			if(!_countingTime && value)
			{
				Singleton<VarManager>.Instance.SetVar<string>( "DEC_VITALITY_TIME", DateTime.Now.ToString(CultureInfo.InvariantCulture) );
				_minute = 10;
				_second = 0;
				
				timeCountLabel.gameObject.SetActive(true);
				InvokeRepeating ("_DecreaseTime", 0.0f, 1.0f);
			}
			else if(!value)
			{
				timeCountLabel.gameObject.SetActive(false);
				CancelInvoke ("_DecreaseTime");
			}
		
			_countingTime = value; 
			timeCountLabel.gameObject.SetActive(_countingTime);
		}
	
	}

	
	
	public void DecreaseVitality()
	{
		int vitality = Singleton<VarManager>.Instance.GetVar<int>("VITALITY");
		vitality--;
		
		// At zero vitality nothing is spent or saved.
		if( vitality < 0)
		{
			return;
		}
		if(vitality < vitalityLimit)
		{			
			_CountingTime = true;	
		}
		
		Singleton<VarManager>.Instance.SetVar<int>( "VITALITY", vitality );
	}
	
	public void AddToVitality(int value)
	{
		if(value <= 0)
		{
			return;
		}
		
		int vitality = Singleton<VarManager>.Instance.GetVar<int>("VITALITY");
		vitality += value;
		
		if(vitality >= vitalityLimit)
		{
			vitality = vitalityLimit;
		
			_CountingTime = false;	
		}
		
		Singleton<VarManager>.Instance.SetVar<int>( "VITALITY", vitality );
		
		Singleton<VarManager>.Instance.SetVar<string>( "DEC_VITALITY_TIME", DateTime.Now.ToString(CultureInfo.InvariantCulture) );
	}

	void _HandleStartGame (BaseEvent evt)
	{
		DecreaseVitality();
	}
	
	void _DecreaseTime()
	{
		_second -= 1;
		
		if(_second < 0)
		{
			_minute -= 1;
			_second = 59;

			// After 00:00 the next tick wraps to 10:00 and grants a point.
			if(_minute < 0)
			{
				_minute = 10;
				_second = 0;
				
				AddToVitality (1);
			}
		}
		
		timeCountLabel.text = _minute.ToString().PadLeft(2, '0') + ":" + _second.ToString().PadLeft(2, '0');
	}

	void _CancelDecrease()
	{
		CancelInvoke ("_DecreaseTime");
	}


	void OnApplicationPause(bool pause)
	{
		if(!pause)
		{
			CancelInvoke ("_DecreaseTime");

			Start();
		}
	}
}
