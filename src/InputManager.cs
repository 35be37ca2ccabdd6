/*
 * Merges on-screen button flags with the keyboard axes on each updateControls call, which moves,
 * rotates and soft-drops the given brick. Button methods only set flags. Rotation flags are
 * one-shot and cleared at the end of each update, while move flags stay set until the matching
 * Stop call. A BRICK_SPAWNED listener resets the drop latch so each new brick receives
 * setMoveDown.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
	public GameFlow gameLogic;
	public BrickManager brickManager;

	private int _prevHorDir;
	private float _prevMoveTime;	
	private int _moveCount;
	private bool verKeyDown;
	
	private int _left;
	private int _right;
	private int _down;
	private int _rotateLeft;
	private int _rotateRight;
	bool _prevMoveDown;
	
	void Start() {
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
	}
	void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		}
	}

	void _HandleBrickSpawned(BaseEvent evt) {
		_prevMoveDown = false;
	}

	public void updateControls(Brick brick)
	{		
		// Buttons and keys add up: holding the right button and the right arrow gives 2, which
		// moves the brick a double step.
		int dir = (-_left + _right) + (int)Input.GetAxisRaw("Horizontal");

		if (dir != 0)
		{
			if (dir != _prevHorDir)
			{
				_moveCount = 1;
			}
		}
		else
		{
			_moveCount = 0;
		}

		_prevHorDir = dir;

		float time = Time.realtimeSinceStartup;
		float timeSincePrevMove = time - _prevMoveTime;

		// Auto-repeat works by count. Count 1 moves at once, count 2 waits the initial delay, and
		// later counts wait the repeat delay. With delays of 0.3 and 0.1, a held key moves at 0,
		// 0.3, 0.4 and 0.5 seconds.
		if (_moveCount == 1 || (_moveCount == 2 && timeSincePrevMove >= Singleton<SettingsManager>.Instance.brickMoveInitialDelay) ||
			(_moveCount > 2 && timeSincePrevMove >= Singleton<SettingsManager>.Instance.brickMoveRepeatDelay))
		{
			_prevMoveTime = time;
			brick.moveHorizontally(dir * Singleton<SettingsManager>.Instance.brickMoveStep);
			++_moveCount;
		}
		
		int rotateDir = (-_rotateLeft + _rotateRight);
		
		float verKey = Input.GetAxisRaw("Vertical");
		bool moveDown = (_down > 0 || verKey == -1);
		
		// Pushing the vertical axis up rotates right once per press, because verKeyDown stays
		// latched until the axis returns to 0.
		if (verKey == 0)
		{
			verKeyDown = false;
		}
		else if (!verKeyDown)
		{
			if (verKey == 1)
			{
				rotateDir = 1;
			}

			verKeyDown = true;
		}

		if (rotateDir > 0)
		{
			brick.rotateRight();
		}
		else if (rotateDir < 0)
		{
			brick.rotateLeft();
		}

		
		
		// setMoveDown is sent only when the state changes, while MoveDown runs on every call for
		// as long as down is held.
		if (moveDown != _prevMoveDown)
		{
			_prevMoveDown = moveDown;
			brick.setMoveDown(moveDown);
		}

		if (moveDown) {
			brick.MoveDown(5f);
		}
		_rotateLeft = 0;
		_rotateRight = 0;
	}

    public void moveLeftStart()
    {
        _left = 1;
    }

    public void moveLeftStop()
    {
        _left = 0;
    }

    public void moveRightStart()
    {
        _right = 1;
    }

    public void moveRightStop()
    {
        _right = 0;
    }
	
	public void moveDownStart()
	{
		_down = 1;
	}
	
	public void moveDownStop()
	{
		_down = 0;
	}
	
	public void rotateLeft()
	{
		_rotateLeft = 1;
	}
	
	public void rotateRight()
	{
		_rotateRight = 1;
	}
	
	public void deleteCurrentBrick()
	{
		brickManager.NextBrick();
	}
	
	public void pause()
	{
		gameLogic.pause(false);
	}
}
