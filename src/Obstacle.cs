/*
 * Spawns a bird obstacle above the tower for each spawn-driven cast and tracks it until the bird
 * reports its destruction. Brick-change casts are dropped before they start. On a forced stop the
 * remaining birds are told to destroy themselves; on a natural stop they are only unsubscribed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Obstacle : InGameEvent
{
	private const int _SPAWN_START_X = -5;
	private const int _MIN_SPAWN_X_DIST = 5;
	
	private List<GameObject> _obstacles;
	private int _obstacleCount;

	private bool __paused = false;

	
	protected override void _StartEvent()
	{
		base._StartEvent();
		_obstacles = new List<GameObject >();
	}
	
	protected override void _StopEvent(bool natural)
	{
		if (_obstacles != null)
		{
			foreach (GameObject obstacle in _obstacles)
			{
				if (obstacle != null)
				{	
					BirdController birdController = obstacle.GetComponent<BirdController>();
					birdController.OnHit -= _HandleHit;
					birdController.OnDestroyed -= _HandleObstaceDestroy;
					if (natural == false)
					{
						birdController.InitDestroy();
					}
				}
			}
			_obstacles = null;
		}
	}
	
	/// <summary>
	/// Skipping brick-change casts means only counted, spawn-driven casts reach _ExecuteSpell.
	/// </summary>
	protected override void _CastSpell(bool brickChanged = false)
	{
		if (brickChanged == true)
			return;
		
		base._CastSpell(brickChanged);
	}
	
	protected override void _ExecuteSpell(bool brickChanged)
	{
		if (brickChanged == false)
		{
			// Birds line up leftward, 5 apart from the latest one and never right of -5. A last
			// bird at -3 gives -8; a last bird at 2 gives -3, which is capped to -5.
			float x = _SPAWN_START_X;
			if (_obstacles.Count > 0)
			{
				x = _obstacles[_obstacles.Count - 1].transform.position.x - _MIN_SPAWN_X_DIST;
				if (x > _SPAWN_START_X)
				{
					x = _SPAWN_START_X;
				}
			}
			// Spawns 5.5 above the current tower height.
			float y = Singleton<VarManager>.Instance.GetVar<float>("Height") + 5.5f;
			
			_SpawnObstacle(x, y);
		}
		else
		{
			_EventCastDone();
		}
	}
	
	protected override void _SetMaxBricks()
	{
		_maxCastCount = level;
	}
	
	private void _SpawnObstacle(float x, float y)
	{
		GameObject obstacleObject = Singleton<ResourceManager>.Instance.InstantiateByName("BIRD", new Vector3(x, y, 5.1f));
		
		// poof animation
		Singleton<ResourceManager>.Instance.InstantiateByName("POOF", obstacleObject.transform.position);
		
		Singleton<EventManager>.Instance.DispatchEvent( new PowerUpEvent(PowerUpEvent.BIRD_SPAWNED) );
		_obstacles.Add(obstacleObject);

		BirdController birdController = obstacleObject.GetComponent<BirdController>();
		birdController.OnHit += _HandleHit;
		birdController.OnDestroyed += _HandleObstaceDestroy;
		
		// Spawning finishes the event's side of the cast at once.
		_EventCastDone();
	}
	
	private void _HandleHit(BirdController bird)
	{
		bird.OnHit -= _HandleHit;
	}
	
	/// <summary>
	/// Destroyed birds leave the list, so the next x is taken from a bird still present.
	/// </summary>
	private void _HandleObstaceDestroy(BirdController bird)
	{
		bird.OnDestroyed -= _HandleObstaceDestroy;
		_obstacles.Remove(bird.gameObject);
	}
}
