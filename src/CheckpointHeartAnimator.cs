using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/******************************************************************************
* @file         CheckpointHeartAnimator.cs

Animates the flying of Forged Heart Sprite After player receive 
a forged heart from brick limit level.
******************************************************************************/
public class CheckpointHeartAnimator : MonoBehaviour {
	/// <summary>
	/// Used only to map the energy star button, which sits under this camera, into main-camera
	/// world space.
	/// </summary>
	private Camera _guiCamera;                  //Cache the camera to translate coordinates
	private Camera _topGUICamera;               
	private GameObject _forgedHeartObj;         //Forged Heart Sprite object
	private bool _isBrickLimitLevel;            //If current checkpoint is form brick limit
	private bool _brickLimit;                   //If current level is a brick limit level
	private float _timeOffset;                  //Cache time offset for later animation
	private Vector3 initPos;                    //initial position of the forged heart
    
	void Start(){
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_MSG_MOVE_OUT, _HandleCheckpointMsgMoveOut);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, _HandleTowerLevelSolidified);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_OVER, _HandleGameOver);

        _guiCamera = GameObject.Find("GuiCamera").GetComponent<Camera>();
        _topGUICamera = GameObject.Find("TopGUICamera").GetComponent<Camera>();
    }

	//remove all listeners
	void OnDestroy() {
        //Singletons might destroy before this object, make sure check for instance existence
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_MSG_MOVE_OUT, _HandleCheckpointMsgMoveOut);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, _HandleTowerLevelSolidified);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_OVER, _HandleGameOver);
        }
    }
	//On game over, remove current heart sprite
	private void _HandleGameOver(BaseEvent evt){
		if (_forgedHeartObj != null) {
			_DestroyForgedHeart ();		
		}	
	}
	
	//Create tween path to lifeflag for boosting player's life
	private void _MoveToLifeFlag () {
		// Create path elements
        GameObject life = GameObject.Find("Life");
		if (life == null) {
			return;	
		}
        Vector3 lifeOffset = new Vector3(-0.05f, 0);
        //translate the brick position into screen position
        Vector3 posOnGUI = _guiCamera.WorldToScreenPoint(lifeOffset + life.transform.position);
        posOnGUI = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(posOnGUI);

        // The heart's current position is the path start; the tween begins from wherever the
        // wobble left it.
        Vector3 heartPos = _forgedHeartObj.transform.position;
        
        posOnGUI.z = heartPos.z = 6f;    //make the heart appears on top of similar objects.

		 List<Vector3> pathArray = new List<Vector3>();
		 pathArray.Add(heartPos);
         // Control point one third of the way across in x and mirrored a quarter of the height in
         // y, so the heart dips away before rising. Example: from (0,0) to (3,4) it passes (1,-1).
         pathArray.Add(new Vector3(heartPos.x + (posOnGUI.x - heartPos.x) / 3, heartPos.y + -(posOnGUI.y - heartPos.y) / 4, 6));
         pathArray.Add(posOnGUI);

		// This check comes after the heart's position was already read, so a null heart fails
		// earlier.
		if (_forgedHeartObj != null) {
			_forgedHeartObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
		}

		// Stop any previous tweens and start the tween moving between the path elements.
		iTween.Stop(_forgedHeartObj);
		
		// Both flight paths end in _completeBump on this component, which spawns the particle and
		// destroys the heart.
		iTween.MoveTo(_forgedHeartObj, iTween.Hash("path", pathArray.ToArray(), "time", 1.5f, "orienttopath", false, "axis", "x,y,z", "easetype", iTween.EaseType.easeInExpo, "oncomplete", "_completeBump", "oncompletetarget", gameObject));
	}

    void OnDrawGizmos()
    {
        GameObject energyBarButton = GameObject.Find("EnergyStarButton");
        if (energyBarButton == null)
        {
            return;
        }
        // Fixed sample points let the editor draw the flight curve without a running game; only
        // the shape matters here.
        Vector3 destination = new Vector3(6.7f, 26.8f, 6);
        Vector3 currentHeartPos = new Vector3(-7.8f, 18, 6);
        destination.z = currentHeartPos.z = 6;

        List<Vector3> pathArray = new List<Vector3>();
        pathArray.Add(currentHeartPos);
        if (!_brickLimit)
        {
            pathArray.Add(new Vector3(currentHeartPos.x + (destination.x - currentHeartPos.x) / 3, currentHeartPos.y - (destination.y - currentHeartPos.y) / 4, 6));
        }
        else
        {
            // Brick limit hearts swing far out to the left first: ten times the horizontal
            // distance, then a quarter of the height upward.
            pathArray.Add(new Vector3(currentHeartPos.x - Mathf.Abs(destination.x - currentHeartPos.x) * 10, currentHeartPos.y + Mathf.Abs(destination.y - currentHeartPos.y) / 4, 6));
        }
        pathArray.Add(destination);
        if (pathArray.Count > 0)
        {
            iTween.DrawPath(pathArray.ToArray());
        }

    }
	
	//Delete the heart sprite, create hit particle behind the time it was destroyed
	private void _completeBump ()
    {
        // The particle must be spawned before the heart is destroyed, because its position is read
        // from the heart.
        Singleton<ResourceManager>.Instance.InstantiateByName("UNDO_PARTICLE", _forgedHeartObj.transform.position, null);
        _DestroyForgedHeart();
	}

	//Create tween path to energy bar for boosting player's energy
	private void _MoveToEnergyBar(){
		// Create path elements
		GameObject energyStarButton = GameObject.Find("EnergyStarButton");
		if (energyStarButton == null){
			Debug.Log("EnergyBar is null");
			return;	
		}
		//translate the brick position into screen position
		Vector3 posOnGUI = _topGUICamera.WorldToScreenPoint(new Vector3(0, 0, 0) + energyStarButton.transform.position);
		posOnGUI = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(posOnGUI);

		
		Vector3 heartPos = _forgedHeartObj.transform.position;
		
		posOnGUI.z = heartPos.z = 6;
		
		List<Vector3> pathArray = new List<Vector3>();
		pathArray.Add(heartPos);
        if (!_brickLimit)
        {
            pathArray.Add(new Vector3(heartPos.x + (posOnGUI.x - heartPos.x) / 3, heartPos.y + -(posOnGUI.y - heartPos.y) / 4, 6));
        }
        else
        {
            // Same wide left swing as the gizmo preview, so the editor drawing matches the runtime
            // path for brick limit hearts.
            pathArray.Add(new Vector3(heartPos.x - Mathf.Abs(posOnGUI.x - heartPos.x) * 10, heartPos.y + Mathf.Abs(posOnGUI.y - heartPos.y) / 4, 6f));
        }
		pathArray.Add(posOnGUI);
		
		// Stop any previous tweens and start the tween moving between the path elements.
		iTween.Stop(_forgedHeartObj);
		if (_forgedHeartObj != null) {
			_forgedHeartObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
		}
		iTween.MoveTo(_forgedHeartObj, iTween.Hash("path", pathArray.ToArray(), "time", 1.5f, "orienttopath", false, "axis", "x,y, z", "easetype", iTween.EaseType.easeInExpo, "oncomplete", "_completeBump", "oncompletetarget", gameObject));
	}
	
	//Destroy the heart sprite object
	public void _DestroyForgedHeart() {
		// Safe to call repeatedly; the tween is stopped before destroying so no callback fires on
		// a dead object.
		if (_forgedHeartObj != null) {
			iTween.Stop(_forgedHeartObj);
			Destroy(_forgedHeartObj);
			_forgedHeartObj = null;
		}
    }

	//On checkpoint (level 10/20/30...) is reached, set checkpoint type to brick limit
	private void _HandleCheckpointReached(BaseEvent evt) {
		// _brickLimit is cleared so the next flight uses the short dip path unless
		// CreateForgedHeartForBrickLimit sets it again.
		_isBrickLimitLevel = true;
		_brickLimit = false;
    }
	
	private void _HandleTowerLevelSolidified(BaseEvent evt) {
    }
    
	//Called from event manager to ask the sprite if it is made from brick limit
	public void WaitToMove() {
		// Does nothing outside a checkpoint window opened by CHECKPOINT_REACHED and closed by
		// CHECKPOINT_END.
		if (!_isBrickLimitLevel) {
			return;	
		}
		if (_forgedHeartObj == null) {
			_forgedHeartObj = Singleton<ResourceManager>.Instance.InstantiateByName("HEART_SPRITE", transform.position, null);
		}
		
		// Resets scale so the 0.8 s grow to (2,2,1) always starts from 1, even when an existing
		// heart is reused.
		_forgedHeartObj.transform.localScale = new Vector3(1,1,1);

        if (_isBrickLimitLevel)
        {
            Hashtable hash = new Hashtable();
            hash.Add("time", 0.8f);
            hash.Add("scale", new Vector3(2, 2, 1));
            hash.Add("onstart", "_forgetHeartStart");
            hash.Add("onstarttarget", gameObject);
            hash.Add("easetype", "Linear");
            hash.Add("oncomplete", "_forgetHeartComplete");
            hash.Add("oncompletetarget", gameObject);
            if (_forgedHeartObj != null)
            {
                iTween.ScaleTo(_forgedHeartObj, hash);
            }
		}
	}
	
	private void _forgetHeartStart(){
		_timeOffset = Time.time;
		
		initPos = _forgedHeartObj.transform.localPosition;
		
		// Shifts the heart 0.38 right of where it spawned as the grow tween begins.
		_forgedHeartObj.transform.localPosition = new Vector3(initPos.x + 0.38f, initPos.y, initPos.z);
	}
	
	private void _forgedHeartRotateUpdate() {
		// Maps the sine into -4..4, so the z rotation below swings between -10 and 10 degrees.
		float timeValue = (Mathf.Sin((8 * Time.time + _timeOffset) *2) + 1 ) / 2 * 8 - 4;
		if (_forgedHeartObj != null) {
			_forgedHeartObj.transform.localRotation = Quaternion.Euler(0,0,2.5f * timeValue);
		}
	}
	
	/// <summary>
	/// No path or position is given, so this looping tween serves only as a timer that drives
	/// _forgedHeartRotateUpdate every frame.
	/// </summary>
	private void _forgetHeartComplete(){
		Hashtable hash = new Hashtable();
		hash.Add("time", 1f);
		hash.Add("from", 0f);
		hash.Add("to", 1f);
		hash.Add("looptype", "loop");
		
		// A random phase keeps the wobble from always starting at the same angle.
		_timeOffset = Random.Range(0f, 2f);
		
		hash.Add("onupdate", "_forgedHeartRotateUpdate");
		hash.Add("onupdatetarget", gameObject);
		
		if (_forgedHeartObj != null) {

            // Stops the finished scale tween before the endless wobble loop; the flight later
            // stops this loop in turn.
            iTween.Stop(_forgedHeartObj);
            iTween.MoveTo(_forgedHeartObj, hash);
		}
			
		
	}

	//On check point message moved out, start flying heart
	private void _HandleCheckpointMsgMoveOut(BaseEvent evt) {
        // Nothing flies if no heart was created for this checkpoint.
        if (_forgedHeartObj == null){
            return;
        }
        MoveTo();

    }
    
    /* Called by the game to initiate moving of the heart sprite to the HUD
     * If current life is not max, boost player's life
     * Else increase player's energy
     */
    public void MoveTo() {
        //If player has more lifes, boost life by one flag; otherwise, boost current energy score
        if (Singleton<VarManager>.Instance.GetVar<int>("Health") < Singleton<VarManager>.Instance.GetVar<int>("MaxHealth"))
        {
            _MoveToLifeFlag();
            // Health is raised at launch, not on arrival, so it counts even if the heart is
            // destroyed mid-flight.
            Singleton<VarManager>.Instance.AddToVar<int>("Health", 1);
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.EXTRA_LIFE, null));
        }
        else
        {
            _MoveToEnergyBar();
        }
    }

	//Set the cached checkpoint type to false
	private void _HandleCheckpointEnd(BaseEvent evt) {
		_isBrickLimitLevel = false;
	}

    /* Create heart sprite object and attach to the given parent node
     * This function should only be called by the BrickLimit for making heart
     */
    public void CreateForgedHeartForBrickLimit(GameObject parent)
    {
        _DestroyForgedHeart();
        _forgedHeartObj = Singleton<ResourceManager>.Instance.InstantiateByName("HEART_SPRITE", parent.transform.position, null);
        // Puts the heart on layer 24 so it renders with that layer's camera.
        _forgedHeartObj.layer = 24;
        // Marks this heart for the wide-swing path in _MoveToEnergyBar; _HandleCheckpointReached
        // clears it.
        _brickLimit = true;
    }
}
