/*
 * Animates a nail obstacle in once at Start. Over a random 0.5 to 1 seconds it shrinks from 4x
 * scale while flying in from an offset point. When the flight completes, _EnableObstacle shakes
 * the nail, shows the crack and turns on the nail collider.
 */
using UnityEngine;
using System.Collections;


public class ObstacleSpawn : MonoBehaviour {
	public GameObject nail, crack;
	public float objectHeight;
	BrickManager brickManager;
	Vector3 _startPos;
	float _spawnTime;
	bool _triggered;

	void Start() {
		if (!_triggered) {
			_TriggerObstacle();
			_triggered = true;
		}
	}
	void _EnableObstacle() {
		Hashtable hash = new Hashtable();
		hash.Add("amount", new Vector3(0.1f, 0.1f, 0));
		hash.Add("time", 1f);
		iTween.ShakeScale(nail, hash);
		crack.renderer.enabled = true;
		nail.collider.enabled = true;
	}

	void _TriggerObstacle() {
		_spawnTime = Random.Range(0.5f, 1f);

		// The collider and crack stay off during the flight, so the nail cannot hit anything
		// before it lands.
		nail.collider.enabled = false;
		crack.renderer.enabled = false;
		Hashtable hash = new Hashtable();
		hash.Add("scale", new Vector3(4, 4, 1));
	   	hash.Add("easetype", iTween.EaseType.easeInExpo.ToString());
		hash.Add("time", _spawnTime);
	
		iTween.ScaleFrom(nail, hash);
	   
		// _startPos begins at zero and is changed only here, so the nail flies in from (-15, 15,
		// 0), the same point handed to ObstacleCollisionHandler.
		_startPos.x -= 15*1;
	   	_startPos.y += 15*1;
		Hashtable hash2 = new Hashtable();
		hash2.Add("position", _startPos);
		hash2.Add("easetype", iTween.EaseType.easeInExpo.ToString());
		hash2.Add("time", _spawnTime);
			hash2.Add("oncomplete", "_EnableObstacle");
		hash2.Add("oncompletetarget", gameObject);
		
		iTween.MoveFrom(nail, hash2);
		nail.GetComponent<ObstacleCollisionHandler>().startPos = _startPos;

	}
}
