/*
 * Short-lived lightning bolt. Start adds a LineRenderer with segments vertices and schedules the
 * object's destruction after displayTime seconds, which also dispatches END_LIGHTNING. Each
 * LateUpdate follows the optional start and end objects and redraws the bolt.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {

	private LineRenderer _line;
	public GameObject startObject, endObject;
	public Vector3 start, end;
	public int	segments;
	public float range;
	public float startWidth, endWidth;
	public bool isMain = true;
	public float displayTime = 0.5f;
	void Start() {
		_line = gameObject.AddComponent<LineRenderer>();
		_line.SetVertexCount(segments);
		_line.SetColors(new Color(255, 255, 255), new Color(255, 255, 255));
		if (isMain) {
			_line.material = Resources.Load("Materials/LightningMat", typeof(Material)) as Material;
		} else {
			_line.material = Resources.Load("Materials/LightningMat2", typeof(Material)) as Material;
		}
		_line.useWorldSpace = false;
		_line.castShadows = false;
		_line.useLightProbes = false;
		_line.SetWidth(startWidth, endWidth);

		Invoke("_DestroySelf", displayTime);
	}

	void LateUpdate() {
		if (startObject != null) {
			start = startObject.transform.position;
		}
		if (endObject != null) {
			end = endObject.transform.position;
		}
		// Interior vertices sit at i/segments along the line, with random x and y jitter within
		// range. With segments 5 they land at 0.2, 0.4 and 0.6, and the two endpoints are pinned
		// after the loop.
		for (int i = 1; i < segments-1; ++i) {
			Vector3 updatedPos = Vector3.Lerp(start, end, (float)i/segments);
			updatedPos.x += Random.Range(-range, range);
			updatedPos.y += Random.Range(-range, range);
			_line.SetPosition(i, updatedPos);
		}
		_line.SetPosition(0, start);
		_line.SetPosition(segments - 1, end);
	}
	
	void _DestroySelf() {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.END_LIGHTNING));
		if (gameObject != null) {
			Destroy(gameObject);
		}
	}
}
