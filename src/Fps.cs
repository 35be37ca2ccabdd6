using UnityEngine;

// Attach this to a UILabel to make a frames/second indicator.
//
// It calculates frames/second over each updateInterval,
// so the display does not keep changing wildly.
//
// It is also fairly accurate at very low FPS counts (<10).
// We do this not by simply counting frames per interval, but
// by accumulating FPS for each frame. This way we end up with
// correct overall FPS even if the interval renders something like
// 5.5 frames.
public class Fps : MonoBehaviour
{
	public float updateInterval = 0.5f;
		
	private float accum; // FPS accumulated over the interval
	private int frames; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	private float _max = 0.0f;
	/// <summary>
	/// Starts at MaxValue so the first interval's reading becomes the minimum.
	/// </summary>
	private float _min = float.MaxValue;
	private float _avg = 0.0f;
	private float _total = 0.0f;
	private int _totalFrames = 0;
	
	private UILabel label;

	void Start ()
	{
		label = gameObject.GetComponent<UILabel> ();
		if (!this.label) 
		{
			Debug.Log("UtilityFramesPerSecond needs a UILabel component!");
			this.enabled = false;
			return;
		}
		this.timeleft = this.updateInterval;
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleGameStart);
	}
	
	void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleGameStart);
	}
	
	void _HandleGameStart(BaseEvent evt)
	{
		accum = 0.0f;
		frames = 0;
		// Zero remaining time makes the next Update close an interval at once.
		timeleft = 0.0f;

	    _max = 0.0f;
		_min = float.MaxValue;
		_avg = 0.0f;
		_total = 0.0f;
		_totalFrames = 0;
	}

	void Update()
	{
		this.timeleft -= Time.deltaTime;
		// Each frame adds its own rate. deltaTime is scaled, so timeScale over it gives the real
		// rate. For example, 0.02 s at scale 1 adds 50.
		this.accum += Time.timeScale/Time.deltaTime;
		++frames;
			
		// Interval ended - update FPS label and start new interval
		if( this.timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;
			
			if (fps > _max)
			{
				_max = fps;
			}
			
			if (fps < _min)
			{
				_min = fps;
			}

			_total += accum;
			_totalFrames += frames;
			
			// Average of all per-frame rates since start or the last game start, not total frames
			// over total time.
			_avg = _total / _totalFrames;

			this.timeleft = this.updateInterval;
			this.accum = 0.0f;
			this.frames = 0;
			
			var str = "FPS: " + string.Format("{0:F2} FPS",fps);
			str += "\nAVG: " + string.Format("{0:F2} FPS",_avg);
			str += "\nMAX: " + string.Format("{0:F2} FPS",_max);
			str += "\nMIN: " + string.Format("{0:F2} FPS",_min);

			label.text = str;
		}
	}
}
