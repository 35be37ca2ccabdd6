using UnityEngine;

public class Ground : MonoBehaviour {
    GameObject bottom;

	// Use this for initialization
	void Start () {
        // Subscribes to START_HEAD_START in Start; OnDestroy unsubscribes only while the event manager
        // still exists.
        bottom = WBTools.FindChildByName(gameObject, "Bottom");
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_HEAD_START, _HandleHeadStart);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

	void OnDestroy(){
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_HEAD_START, _HandleHeadStart);
		}
	}
	
	void _HandleHeadStart(BaseEvent evt) {
        tk2dSlicedSprite groundSprite = bottom.GetComponent<tk2dSlicedSprite>();
        Vector2 dims = groundSprite.dimensions;
        // On a head start the ground's sliced sprite is stretched to 500 units tall.
        dims.y = 500;
        groundSprite.dimensions = dims;
	}
}
