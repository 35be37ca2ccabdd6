/*
 * Keeps this GUI object over a target object: each frame the target's position goes through the
 * target's camera to screen space and back out through the GUI camera. SetGameObject must be
 * called before the first Update, and the object destroys itself when the game ends.
 */
using UnityEngine;

public class DangerController : MonoBehaviour {
    private Camera _myCamera;
    private GameObject _targetObj;
    private Camera _targetCamera;

	void Start () {
        _myCamera = GameObject.Find("GuiCamera").camera;
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, _HandleEndGame);
	}

    //remove all listeners
    void OnDestroy() {
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEndGame);
        }
    }

    //Set the target object and camera for the object to track
    public void SetGameObject(GameObject tarObj, Camera tarCamera = null) {
        _targetObj = tarObj;
        // With no camera given, the scene's Main Camera is used.
        if (tarCamera == null) {
            _targetCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        }
        else {
            _targetCamera = tarCamera;
        }
    }
    
    //Translate the object position according to specified camera
    private Vector3 _ChangePositionByCamera(Vector3 position, Camera from, Camera to) {
        // Screen space is shared by both cameras; the depth from the source camera is reused as-is
        // by the destination camera.
        Vector3 posOnGUI = from.WorldToScreenPoint(position);
        return to.ScreenToWorldPoint(posOnGUI);
    }
    void Update() {
        Vector3 pos = _ChangePositionByCamera(_targetObj.transform.position, _targetCamera, _myCamera);
        // Keeps its own z so it stays in its GUI depth, then sits 0.06 units above the target.
        pos.z = transform.position.z;
        pos.y += 0.06f;
        transform.position = pos;
    }
    
    private void _HandleEndGame(BaseEvent evt) {
        Destroy(gameObject);
    }
}
