/*
 * Swaps a background building as the player's "Height" value climbs past each entry's threshold.
 * Start finds the parallax camera, subscribes to the "Height" and START_GAME events, fills
 * _buildingList, spawns the first building and then deactivates this object. Each height event
 * tests only the entry at _buildingIndex. Passing it advances the index and shows a drifting
 * reward message; unless that entry was the last, the building is also tweened out, and
 * _MoveOutComplete spawns the next one and slides it in. START_GAME resets the index and respawns
 * the first building.
 */
using UnityEngine;
using System.Collections;

public class BuildingBackController : MonoBehaviour
{
	#region PREFAB_PATH
	private const string BIG_BEN_MESSAGE = "Game/BuildingBack/BigBenMessage";
	private const string EIFFEL_MESSAGE = "Game/BuildingBack/EiffelMessage";
	private const string LIBERTY_MESSAGE = "Game/BuildingBack/LibertyMessage";
	#endregion

	private const int _CHANGE_BUILDING_PER_NUMBER = 2;
	private const int _MAX_CHANGE_LEVEL = 6;
	
	public enum BuildingType
	{
		BUILD_NONE = -1,
		BUILD_BIG_BEN,
		BUILD_LIBERTY,
		BUILD_EIFFEL,
	}

	/// <summary>
	/// One entry per building: height is the "Height" threshold, extraY the local vertical offset,
	/// cameraDistance goes to the parallax camera, resourceName to ResourceManager, and spriteName
	/// with textWidth and textHeight to the drifting message.
	/// </summary>
	private class BuildingData
	{
		public float height = 0.0f;
		public float extraY = 0.0f;
		public int cameraDistance = 0;
		public int textWidth = 0;
		public int textHeight = 0;
		public string name = string.Empty;
		public string resourceName = string.Empty;
		public BuildingType type = BuildingType.BUILD_NONE;
		public string spriteName = string.Empty;
	}
	
	/// <summary>
	/// Entries are stored in the order their thresholds are passed. Only the entry at
	/// _buildingIndex is tested, so heights must rise along the list (36, 72, 100). _buildingIndex
	/// equal to Count means every building has been passed.
	/// </summary>
	private ArrayList _buildingList;
	private int _buildingIndex = 0;

	// System objects
	private ParallaxBuildingCamera _parallaxCamera;
	private GameObject _buildingObj;

	private void _InitBuildingList()
	{
		_buildingList = new ArrayList();
		
		//--- Big Ben
		BuildingData bigBen = new BuildingData();
		bigBen.type = BuildingType.BUILD_BIG_BEN;
		bigBen.height = 36.0f;
		bigBen.extraY = 7.6f;
		bigBen.name = "大本钟";
		bigBen.cameraDistance = 1;
		bigBen.resourceName = "BIG_BEN";
		bigBen.spriteName = "BigBenMessage";
		bigBen.textWidth = 304;
		bigBen.textHeight = 44;
		_buildingList.Add(bigBen);
		
		//--- Liberty
		BuildingData liberty = new BuildingData();
		liberty.type = BuildingType.BUILD_LIBERTY;
		liberty.height = 72.0f;
		liberty.extraY = 0.0f;
		liberty.name = "自由女神像";
		liberty.cameraDistance = 4;
		liberty.resourceName = "LIBERTY";
		liberty.spriteName = "LibertyMessage";
		liberty.textWidth = 390;
		liberty.textHeight = 46;
		_buildingList.Add(liberty);
		
		//--- Eiffel
		BuildingData eiffel = new BuildingData();
		eiffel.type = BuildingType.BUILD_EIFFEL;
		eiffel.height = 100.0f;
		eiffel.extraY = -0.3f;
		eiffel.name = "埃菲尔铁塔";
		eiffel.cameraDistance = 8;
		eiffel.resourceName = "EIFFEL";
		eiffel.spriteName = "EiffelMessage";
		eiffel.textWidth = 390;
		eiffel.textHeight = 46;
		_buildingList.Add(eiffel);
	}

	private void OnDestroy()
	{
		_SafeDeleteGameObj(ref _buildingObj);
		
		// Listener removal is skipped when the EventManager singleton no longer exists.
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener("Height", _HandleHeightChanged);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleStartGame);
		}
	}

	void Start()
	{
		_parallaxCamera = GameObject.Find("BuildingBackCamera").GetComponent<ParallaxBuildingCamera>();
		
		Singleton<EventManager>.Instance.AddEventListener("Height", _HandleHeightChanged);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleStartGame);

		//--- Initialize
		_InitBuildingList();
		_buildingIndex = 0;
		
		_CreateBuilding();
		
		gameObject.SetActive(false);
	}

	#region Building Method
	/// <summary>
	/// Maps index 0, 1 and 2 to the three beyondBuildingReward settings, credits that amount to
	/// ScoreManager and returns it as text for the message label. Any other index credits and
	/// returns 0.
	/// </summary>
	private string _RewardForBeyondBuilding(int index)
	{
		int scores = 0;
		switch (index)
		{
		case 0: scores = Singleton<SettingsManager>.Instance.beyondBuildingReward1; break;
		case 1: scores = Singleton<SettingsManager>.Instance.beyondBuildingReward2; break;
		case 2: scores = Singleton<SettingsManager>.Instance.beyondBuildingReward3; break;
		}
		
		Singleton<ScoreManager>.Instance.AddScoreForBeyondBuilding(scores);
		return scores.ToString();
	}
	
	/// <summary>
	/// Tweens the current building to local (0, extraY) of the entry at index over 3 seconds, after
	/// which iTween calls _MoveOutComplete on this object by name. Does nothing when no building
	/// exists.
	/// </summary>
	private void _MoveOut(int index)
	{
		if (_buildingObj == null)
		{
			return;
		}
		
		float extraY = (_buildingList[index] as BuildingData).extraY;
		Hashtable args = new Hashtable();
		args.Add("islocal", true);
		args.Add("position", new Vector3(0.0f, extraY));
		args.Add("time", 3.0f);
		args.Add("easetype", iTween.EaseType.easeOutExpo);
		args.Add("oncomplete", "_MoveOutComplete");
		args.Add("oncompletetarget", gameObject);
		iTween.MoveTo(_buildingObj, args);
	}
	
	/// <summary>
	/// Runs after _buildingIndex was already advanced, so _CreateBuilding spawns the next entry,
	/// not the one just passed.
	/// </summary>
	private void _MoveOutComplete()
	{
		// Create new building
		_CreateBuilding();
		
		// start move-in
		_MoveIn();
	}

	private void _MoveIn()
	{
		if (_buildingObj == null)
		{
			return;
		}
		
		// The new building starts 10 units left of its resting x and eases to x = 0 over 1 second
		// at its own extraY.
		float extraY = (_buildingList[_buildingIndex] as BuildingData).extraY;
		_buildingObj.transform.localPosition = new Vector3(-10.0f, extraY);

		Hashtable args = new Hashtable();
		args.Add("islocal", true);
		args.Add("position", new Vector3(0.0f, extraY));
		args.Add("time", 1.0f);
		args.Add("easetype", iTween.EaseType.easeOutExpo);
		iTween.MoveTo(_buildingObj, args);
	}

	/// <summary>
	/// Destroys the previous building before spawning, sets this entry's camera distance, and
	/// parents the new instance to this object at local (0, extraY, 0).
	/// </summary>
	private void _CreateBuilding()
	{
		BuildingData data = _buildingList[_buildingIndex] as BuildingData;
		string resName = data.resourceName;		
		_SafeDeleteGameObj(ref _buildingObj);

		_parallaxCamera.SetDistance(data.cameraDistance);
		
		_buildingObj = Singleton<ResourceManager>.Instance.InstantiateByName(resName, gameObject.transform.position, gameObject);
		_buildingObj.transform.localPosition = new Vector3(0, data.extraY, 0);
	}
	#endregion

	#region Event Handler
	private void _HandleStartGame(BaseEvent evt)
	{
		_buildingIndex = 0;
		_CreateBuilding();
	}
	
	private void _HandleHeightChanged(BaseEvent evt)
	{
		// Stops once all buildings are passed, and in TASK games. Each event tests a single
		// threshold: if Height jumps from 30 to 80, only the first entry is passed now, and the
		// second is passed on the next event that still reads at least 72.
		if (_buildingIndex >= _buildingList.Count || Singleton<GameManager>.Instance.gameType == GameType.TASK) return;
		
		float height = Singleton<VarManager>.Instance.GetVar<float>("Height");
		BuildingData data = _buildingList[_buildingIndex] as BuildingData;
		if (height >= data.height)
		{
			//--- Create Drifting Building Message
			int bIndex = _buildingIndex++; 		// For delay execute, we should backup localIndex first
			GameObject msg = Singleton<ResourceManager>.Instance.InstantiateByName("DRIFTING_BUILDING_MESSAGE", Vector3.zero);
			DriftingBuildingMessage driftingMsg = msg.GetComponent<DriftingBuildingMessage>();
			BuildingData dataObj = _buildingList[bIndex] as BuildingData;
			driftingMsg.UseSprite(dataObj.spriteName, dataObj.textWidth, dataObj.textHeight);
			driftingMsg.UseLabel(_RewardForBeyondBuilding(bIndex) + "Pt");
			driftingMsg.SetMoveInPosition(new Vector3(0.0f, 0.0f));
			driftingMsg.MoveIn();

			// Is last one?
			if (_buildingIndex >= _buildingList.Count) return;
			
			// Reached only when another entry remains. bIndex, not the advanced index, picks the
			// extraY for the outgoing building.
			_MoveOut(bIndex);
		}
	}
	#endregion

	#region Utility Method
	/// <summary>
	/// Takes the field by ref so the caller's reference is cleared as well. Unity's Destroy removes
	/// the object at the end of the frame.
	/// </summary>
	private void _SafeDeleteGameObj(ref GameObject obj)
	{
		if (obj != null)
		{
			Destroy(obj);
			obj = null;
		}
	}
	#endregion
}
