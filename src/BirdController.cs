using System.Collections;
using UnityEngine;

/// <summary>
/// A bird that flies right across the tower. A brick that hits it, or a tap on it, sends it away;
/// OnDestroyed fires once it is gone.
/// </summary>
public class BirdController : MonoBehaviour
{
	public delegate void BirdEventHandler(BirdController bird);
	public event BirdEventHandler OnHit;
	public event BirdEventHandler OnDestroyed;

	public float speed = 2f;

	private bool _destroying;

	void Update()
	{
		if (_destroying)
		{
			return;
		}
		transform.position += new Vector3(speed * Time.deltaTime, 0, 0);

		// Gone once it has flown past the right edge of the screen.
		Camera camera = Camera.main;
		if (camera != null && camera.WorldToScreenPoint(transform.position).x > camera.pixelRect.x + camera.pixelRect.width + camera.pixelRect.width * 0.2f)
		{
			InitDestroy();
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (_destroying || collision.collider.GetComponentInParent<Brick>() == null)
		{
			return;
		}
		Singleton<ResourceManager>.Instance.InstantiateByName("BIRD_HIT_PARTICLE", transform.position, null);
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.OBSTACLE_HIT, null));
		if (OnHit != null)
		{
			OnHit(this);
		}
		InitDestroy();
	}

	void OnTap(TapGesture gesture)
	{
		if (_destroying)
		{
			return;
		}
		Singleton<ResourceManager>.Instance.InstantiateByName("BIRD_TAP_PARTICLE", transform.position, null);
		InitDestroy();
	}

	/// <summary>
	/// Shrinks the bird away and destroys it; calling it again while it goes does nothing.
	/// </summary>
	public void InitDestroy()
	{
		if (_destroying)
		{
			return;
		}
		_destroying = true;
		if (collider != null)
		{
			collider.enabled = false;
		}
		Hashtable ht = new Hashtable();
		ht.Add("scale", Vector3.zero);
		ht.Add("time", 0.5f);
		ht.Add("easetype", "easeInBack");
		iTween.ScaleTo(gameObject, ht);
		Invoke("_DestroyBird", 0.5f);
	}

	private void _DestroyBird()
	{
		if (OnDestroyed != null)
		{
			OnDestroyed(this);
		}
		Destroy(gameObject);
	}
}
