/*
 * Removes an obstacle after its first collision by growing it and moving it back to its start
 * position, then destroying it.
 */
using UnityEngine;
using System.Collections;

public class ObstacleCollisionHandler : MonoBehaviour {
	public ObstacleSpawn obstacleSpawn;
	public Vector3 startPos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Disabling the collider first keeps later contacts from restarting the exit animation.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		collider.enabled = false;
		InitDestroy();
	}
	
	public void InitDestroy() {	
		Hashtable ht = new Hashtable();
		ht.Add("scale", new Vector3(4, 4, 1));
		ht.Add("easetype", "easeInExpo");
		ht.Add("time", 0.5f);
		iTween.ScaleTo(gameObject, ht);
	
		Hashtable ht2 = new Hashtable();
		ht2.Add("position", startPos);
		ht2.Add("easetype", "easeInExpo");
		ht2.Add("time", 0.5f);
		// Both tweens last 0.5 s; when the move ends, iTween sends DestroyObstacle to this object.
		ht2.Add("oncomplete", "DestroyObstacle");
		ht2.Add("oncompletetarget", gameObject);	
		iTween.MoveTo(gameObject, ht2);					// Move to spawn position, then remove object
		
	}
	
	void DestroyObstacle() {
		Destroy(gameObject);
		
	}
}
