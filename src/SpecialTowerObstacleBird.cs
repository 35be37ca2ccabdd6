/*
 * Runs the special level in which birds fly in just above the tower top. The opening pauses
 * spawning, marks the character as in danger and moves a big bird across the screen five units
 * above the current height for three seconds. When the move ends, the big bird and the marker are
 * removed, spawning resumes, the opening is reported over and small birds start to appear. Each
 * small bird appears at the left screen edge at the same height offset. The next one follows after
 * a delay that grows with the tower level, until ExitState cancels the loop and removes the birds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpecialTowerObstacleBird : SpecialTowerLevel
{
	private float _small_bird_generate_x;

	private const float _BIRD_HEIGHT_THRESHOLD = 5;

	private const float _BIG_BIRD_MOVE_OUT_POSTION_X = 15f;

	private GameObject _bigBirdObj;

	private GameObject _dangerObj;

	private List<GameObject> _birds = new List<GameObject>();

	private int _currentTowerLevel = -1;

	#region implemented abstract members of SpecialTowerLevel
	public override void EnterState(int currentTowerLevel)
	{
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, _HandleEndGame);	
		_currentTowerLevel = currentTowerLevel;
		// World x of a screen point ten pixels left of the screen's left edge, as mapped by the
		// main camera.
		_small_bird_generate_x = GameObject.Find ("Main Camera").GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (-10, 0, 0)).x;
	}

	public override void ExitState()
	{
		CancelInvoke("_GenerateBird");
		_ClearBird ();
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEndGame);	
	}
	#endregion

	#region implemented abstract members of SpecialTowerLevel
	public override void PlayStartAnimation()
	{
		Singleton<BrickManager>.Instance.PauseSpawn();

		_dangerObj = Singleton<ResourceManager>.Instance.InstantiateByName("DANGER_FOR_CHARACTER", new Vector3(0, 25, 0), GameObject.Find("GUIDangerLabels"));
		_dangerObj.GetComponent<DangerController>().SetGameObject(Singleton<TowerLevelManager>.Instance.GetCharacter());
		_dangerObj.transform.position = Vector3.zero;
		_dangerObj.transform.localScale = new Vector3(1, 1, 1);

		_bigBirdObj = Singleton<ResourceManager>.Instance.InstantiateByName("BIG_BIRD", Vector3.zero, GameObject.Find ("GameWorld"));

		_bigBirdObj.transform.localEulerAngles = new Vector3(0, 0 , -45);
		float birdHeight = Singleton<VarManager> .Instance.GetVar<float>("Height") + _BIRD_HEIGHT_THRESHOLD;
		_bigBirdObj.transform.position = new Vector3(-20, birdHeight, 1);

		Hashtable ht = new Hashtable();
		ht.Add("name", "BigBirdMoveOut");
		ht.Add("x", _BIG_BIRD_MOVE_OUT_POSTION_X);
		ht.Add("time",3f);
		ht.Add("easetype",iTween.EaseType.linear);
		ht.Add ("oncomplete", "_EndMoveOut");
		ht.Add ("oncompletetarget", this.gameObject);
		// The iTween completion calls _EndMoveOut by name on this component's object.
		iTween.MoveTo(_bigBirdObj, ht);
	}
	#endregion

	private void _EndMoveOut()
	{
		_GenerateBird ();
		_AnimationEnd ();

		if (_dangerObj != null)
		{
			GameObject.Destroy(_dangerObj);
			_dangerObj = null;
		}

		if (_bigBirdObj != null)
		{
			GameObject.Destroy (_bigBirdObj);
			_bigBirdObj = null;
		}

		Singleton<BrickManager>.Instance.ResumeSpawn();
	}

	private void _GenerateBirdAgain()
	{
		// Delay grows linearly with the tower level; with K 0.5 and J 3, level 4 waits 5 seconds.
		float delay = _currentTowerLevel * Singleton<SettingsManager>.Instance.specialTowerLevelBirdParameterK + Singleton<SettingsManager>.Instance.specialTowerLevelBirdParameterJ;
		Invoke ("_GenerateBird", delay);
	}
	
	private void _GenerateBird()
	{
		// Outside GAME, or during the reward stage, no bird is made and the existing birds are
		// removed instead.
		if(!Singleton<RewardStage>.Instance.inStage && Singleton<StateManager>.Instance.state == "GAME")
		{
			float birdHeight = Singleton<VarManager> .Instance.GetVar<float>("Height") + _BIRD_HEIGHT_THRESHOLD;
			GameObject newBirdObj = Singleton<ResourceManager> .Instance.InstantiateByName("BIRD", new Vector3(_small_bird_generate_x, birdHeight, 5.1f), null);
			Singleton<ResourceManager> .Instance.InstantiateByName("POOF", newBirdObj.transform.position, null);
			_birds.Add (newBirdObj);
		}
		else
		{
			_ClearBird();
		}
		// Reschedules in every case, so the loop continues until ExitState cancels it.
		_GenerateBirdAgain();
	}

	private void _ClearBird()
	{
		foreach (GameObject bird in _birds)
		{
			// Skips birds that have already been destroyed elsewhere.
			if (bird != null)
			{
				bird.GetComponent<BirdController>().InitDestroy();
			}
		}
		_birds.Clear ();
	}

	#region delegate
	private void _HandleEndGame(BaseEvent evt)
	{
		// Reuses _EndMoveOut so the big bird and the danger marker are removed even if the move
		// hasn't finished. This also runs _GenerateBird and _AnimationEnd once more.
		_EndMoveOut ();
	}
	#endregion

}
