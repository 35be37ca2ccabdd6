/*
 * Spawns short-lived animated breeze sprites at random screen positions on a cloud layer, at a
 * rate that grows with the wind controller's phase value. Handlers registered with the singleton
 * event manager switch spawning on and off: game start turns it off, a checkpoint at or above the
 * configured tower level turns it on, and pause and resume save and restore the flag. Turning high
 * quality off deactivates the object and destroys every live breeze. When a breeze's animation
 * completes it is queued, then removed and destroyed at the start of the next Update.
 */
using UnityEngine;
using System.Collections;

public class BreezeManager : MonoBehaviour {
    private GameObject _layer;
    private GameObject _camera;
    private WindController _windController;
    //
    //Summary:
    //     The preenabled.
    private bool _preEnabled;
    //
    //Summary:
    //     The enabled.
    private bool _enabled  = true;
    //
    //Summary:
    //     The breezes to remove.
    private ArrayList _breezesToRemove  = new ArrayList();

    /// <summary>
    /// Every spawned breeze not yet destroyed, kept so a drop to low quality can destroy them all
    /// at once.
    /// </summary>
    private ArrayList _breezes  = new ArrayList();
    
    //Summary:
    //     Start this instance.
    private void Start ()
	{
        _layer = GameObject.Find("CloudLayerFront1");
        _camera = GameObject.Find("CloudParallaxCameraFront1");

        GameObject windObject = GameObject.Find("Wind");
        if(windObject != null)
            _windController = windObject.GetComponent<WindController>();

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.PAUSE, new DelegateEventHandler(_handlePause));
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESUME, new DelegateEventHandler(_handleResume));
        Singleton<EventManager>.Instance.AddEventListener("HIGH_QUALITY", new DelegateEventHandler(_HandleQualityChanged));

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, new DelegateEventHandler(_HandleCheckpointReached));
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleGameStart));
		// Applies the current quality setting immediately instead of waiting for the first quality
		// event.
		_HandleQualityChanged(null);
	}
	
	//
	//Summary:
	//     Raises the destroy event.
	private void OnDestroy ()
	{
        if (Singleton<EventManager>.Instance != null)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.PAUSE, new DelegateEventHandler(_handlePause));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESUME, new DelegateEventHandler(_handleResume));
            Singleton<EventManager>.Instance.RemoveEventListener("HIGH_QUALITY", new DelegateEventHandler(_HandleQualityChanged));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, new DelegateEventHandler(_HandleCheckpointReached));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleGameStart));
        }
	}
	
	//Summary:
	//     Handles the pause event.
	private void _handlePause (BaseEvent e)
	{
		_preEnabled = _enabled;
		_enabled = false;
	}
	
	//Summary:
	//     Handles the resume event.
	private void _handleResume (BaseEvent e)
	{
		_enabled = _preEnabled;
    }

    //Summary:
    //     Handles event triggered when changing quality setting
    private void _HandleQualityChanged(BaseEvent e)
    {
        // High quality activates the object. Otherwise the object is deactivated and both lists
        // are emptied, so no queued breeze is destroyed a second time.
        if (Singleton<VarManager>.Instance.GetVar<bool>("HIGH_QUALITY") == true)
        {
            base.gameObject.SetActive(true);
        }
        else
        {
            base.gameObject.SetActive(false);
            foreach(GameObject breeze in _breezes)
            {
                Destroy(breeze);
            }
            _breezes.Clear();
            _breezesToRemove.Clear();
        }
    }

    //Summary:
    //     Handles checkpoint reached.
    private void _HandleCheckpointReached(BaseEvent evt)
    {
        // This only turns spawning on and never off. Once enabled, spawning stays on until game
        // start or pause.
        if (_enabled == false && Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") >= Singleton<SettingsManager>.Instance.checkpointStartWind)
        {
            _enabled = true;
        }
    }

    private void _HandleGameStart(BaseEvent evt)
    {
        _enabled = false;
    }
	
	//Summary:
	//     Occurs once per frame.
	private void Update ()
	{
        // Finished breezes are removed here, before the enabled and physics checks, so cleanup
        // still happens while spawning is off.
        foreach (GameObject breeze in _breezesToRemove)
        {
            _breezes.Remove(breeze);
            Destroy(breeze);
        }
        _breezesToRemove.Clear();

        if (!_enabled)
            return;
        if (Singleton<VarManager>.Instance.GetVar<bool>("PHYSICS_PAUSED"))
			return;

        // Without a wind controller, this default gives roughly one spawn per 250 frames.
        float windfase = 0.01f;
        if (_windController != null)
        {
            windfase = _windController.windfase;
        }
            
        // The integer Random.Range returns 0 to 249. With windfase 0.01 the threshold is 0.1, so
        // only 0 passes (1/250 per frame). With windfase 1, values 0 through 9 pass (10/250, or
        // 4%).
        if (Random.Range(0, 250) < 10 * windfase)
		{
            GameObject newObject = Singleton<ResourceManager>.Instance.InstantiateByName("BREEZE", new Vector3(), null);
            newObject.transform.parent = _layer.transform;
            float scale = Random.Range(2.5f, 3f);
            newObject.transform.localScale = new Vector3(scale, scale, scale);
            Camera myCamera = _camera.camera;

            // The random screen point lies between 0 and the pixel rect's far edge, and its depth
            // is the near clip plane, so the breeze lands on that plane in world space.
            newObject.transform.position = myCamera.ScreenToWorldPoint(new Vector3(
                Random.Range(0f, myCamera.pixelRect.x + myCamera.pixelWidth),
                Random.Range(0f, myCamera.pixelRect.y + myCamera.pixelHeight),
                myCamera.nearClipPlane));

            tk2dSpriteAnimator anim = newObject.GetComponent<tk2dSpriteAnimator>();
            // This assignment replaces any handler already set on the animator.
            anim.AnimationCompleted = _HandleCastAnimationCompleted;
            _breezes.Add(newObject);
        }
	}

    private void _HandleCastAnimationCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
    {
        // Clearing the handler means a later completion of the same animator cannot queue the
        // object again.
        caller.AnimationCompleted = null;
        _breezesToRemove.Add(caller.gameObject);
    }
}
