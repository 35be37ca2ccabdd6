/*
 * Keeps the registered worlds in order, by id in _worldNames and by object in _worlds, and maps
 * the VarManager variable SelectedWorld to indices for menu navigation. Selection goes through
 * _SetWorldByIndex, which ignores out-of-range indices and writes both SelectedWorld and
 * SelectedHouse. It also answers progress queries across worlds and stores menu groups and
 * per-world floor width ranges by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorldManager : Singleton<WorldManager> {
	private List<string> _worldNames = new List<string>();
	//Modify to store the object of the worlds, otherwise we can't know whether they have unlocked
	private Dictionary<string, World> _worlds = new Dictionary<string, World>();
	private Dictionary<string, MenuGroup> _worldMenuGroups = new Dictionary<string, MenuGroup>();
	private Hashtable _floorWidthRangeForWorld;
	public string newlyWorldName {
		get {
			// Name of the last unlocked world in registration order, or an empty string when none
			// is unlocked.
			int index = newlyWorldIndex;
			if (index != -1) {
				return worldNames[index];
			}
			return string.Empty;
		}
	}
	
	public int newlyWorldIndex {
		get {
			//Find the last unlocked world
			for (int x = _worldNames.Count-1; x >=0; x--) {
				// Scanning from the end makes the highest unlocked index win; each name has an
				// entry in _worlds because RegisterWorld adds to both collections.
				World world = _worlds[_worldNames[x]];
				if (world.unlocked) {
					return x;
				}
			}
			return -1;
		}
	}
	
	public int sumOfWorldLevel {
		get {
			int num = 0;
			for (int i = 0; i < _worldNames.Count; i++) {
				// Total completed levels over all worlds, read from the per-world counters.
				num += Singleton<VarManager>.Instance.GetVar<int>(_worldNames[i]);
			}
			return num;
		}
	}
	
	public int currentWorldIndex {
		get {
			string currentWorldName = Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld");
			// -1 when SelectedWorld names no registered world; then hasPreviousWorld is false and
			// hasNextWorld is true whenever a world is registered.
			return _worldNames.IndexOf(currentWorldName);
		}
	}
	
	public int newlyUnlockedWorldIndex {
		get {
			return _GetNewlyUnlockedWorldIndex();
		}
	}
	
	public bool hasPreviousWorld {
		get {
			return currentWorldIndex > 0;
		}
	}
	
	public bool hasNextWorld {
		get {
			return currentWorldIndex < _worldNames.Count - 1;
		}
	}
	
	public BrickManager.Range currentFloorWidthRange {
		get {
			string currentWorldName = Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld");
			
			// Null for any world name without an entry in the table filled in Start.
			if (_floorWidthRangeForWorld.Contains(currentWorldName)) {
				return _floorWidthRangeForWorld[currentWorldName] as BrickManager.Range;	
			}
			
			return null;
		}
	}
	
	public List<string> worldNames {
		get {
			return _worldNames;
		}
	}

	void Start() {
		DontDestroyOnLoad(transform.gameObject);
		
		_floorWidthRangeForWorld = new Hashtable();
		_floorWidthRangeForWorld.Add("WORLD_1", new BrickManager.Range(-3.0f, 3.0f));
		_floorWidthRangeForWorld.Add("WORLD_2", new BrickManager.Range(-2.5f, 2.5f));
		_floorWidthRangeForWorld.Add("WORLD_3", new BrickManager.Range(-2.77f, 2.23f));
		_floorWidthRangeForWorld.Add("WORLD_4", new BrickManager.Range(-3.5f, 3.5f));
		_floorWidthRangeForWorld.Add("WORLD_5", new BrickManager.Range(-4.0f, 4.0f));
		_floorWidthRangeForWorld.Add("WORLD_6", new BrickManager.Range(-3.1f, 3.1f));
	}
	
	public void Init() {

	}
	
	private void OnDestroy() {
		if (Singleton<EventManager>.exists) {
		}
	}
	
	public void RegisterWorld(World world) {
		_worldNames.Add(world.id);
		// Registering the same id twice throws from Dictionary.Add.
		_worlds.Add(world.id, world);
	}
	
	public void RegisterMenuGroup(string id, MenuGroup menuGroup) {
		_worldMenuGroups.Add(id, menuGroup);
	}
	
	public MenuGroup GetMenuGroup(string id) {
		if (!_worldMenuGroups.ContainsKey(id)) {
			return null;
		}
		return _worldMenuGroups[id];
	}
	
	public void SelectNextWorld() {
		string currentWorldName = Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld");
		// With an unknown current world, IndexOf gives -1, so next selects index 0, while previous
		// asks for -2, which is ignored.
		int nextIndex = _worldNames.IndexOf(currentWorldName) + 1;
		_SetWorldByIndex(nextIndex);
	}
	
	public void SelectPrevWorld() {
		string currentWorldName = Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld");
		int nextIndex = _worldNames.IndexOf(currentWorldName) - 1;
		_SetWorldByIndex(nextIndex);
	}
	
	public void SelectFirstWorld() {
		// If index 0 holds another world, _SetWorldByIndex overwrites this value; with no worlds
		// registered it remains.
		Singleton<VarManager>.Instance.SetVar<string>("SelectedWorld", "WORLD_1");
		_SetWorldByIndex(0);
	}
	
	public void SelectWorldByName(string worldName) {
		_SetWorldByIndex(_worldNames.IndexOf(worldName));
	}
	
	public void SelectWorldByIndex(int index) {
		_SetWorldByIndex(index);
	}
	
	private void _SetWorldByIndex(int index) {
		if (index < 0 || index >= _worldNames.Count) {
			return;
		}
		
		string worldName = _worldNames[index];
		Singleton<VarManager>.Instance.SetVar<string>("SelectedWorld", worldName);
		
		World world = _worlds[worldName];
		Singleton<VarManager>.Instance.SetVar<string>("SelectedHouse", world.houseName);
	}
	
	public World currentWorld {
		get {
			string currentWorldName = Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld");
			if (_worlds.ContainsKey(currentWorldName)) {
				return _worlds[currentWorldName];
			}
			return null;
		}
	}
	
	public World GetWorldByName(string worldName) {
		return _worlds[worldName];
	}

	private int _GetNewlyUnlockedWorldIndex() {
		// First world in order that is unlocked but not yet marked as shown, or -1.
		for (int i = 0; i < _worldNames.Count; i++) {
			World world = _worlds[_worldNames[i]];
			if (world.unlocked && !world.unlockShown) {
				return i;
			}
		}
		return -1;
	}
}
