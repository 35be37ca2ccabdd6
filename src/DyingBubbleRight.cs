/*
 * Scrolls the object down at 80 units per second of game time, keeping x and z at their starting
 * values. Once it has dropped more than 302 below its start it jumps 302 back up, so it loops
 * endlessly.
 */
using UnityEngine;

public class DyingBubbleRight : MonoBehaviour {
	
	// Use this for initialization
	
	private float startTime;
	private float lastTime;
	private Vector3 initPos;
	private void Start () {
		startTime = Time.time;
		initPos = this.transform.localPosition;
		lastTime = startTime;
	}
	
	// Update is called once per frame
	private void Update () {
		float speed = 80f;
		float y = this.transform.localPosition.y;
		float time = Time.time;
		y -= (time - lastTime) * speed;
		if(y < (initPos.y - 302f)){
			y += 302f;
		}
		this.transform.localPosition = new Vector3(initPos.x,y,initPos.z);
		lastTime = time;
	}
}
