/*
 * Spawns enemy in-game events as the player climbs and tears them down when a run ends, driven
 * entirely by EventManager notifications registered in Init. On each height change, normal games
 * go through _GetEnemiesToSpawn, which uses two tower-level checkpoint windows with configured
 * spawn heights. Task games go through _GetRandomEnemiesToSpawn, which uses _examEnemyTypes and
 * the shared "EnemyLastHeight" var. Either path yields a semicolon list of type indices that
 * _UpdateAllowedEnemies turns into a pool; _GetNextEnemy then draws an Enemy from it, and
 * _CreateEnemy instantiates its InGameEvent. _TriggerEnemy refuses to start while _startingEvent
 * is set. Events report back through OnEnemyMovedOut, which schedules the next "EnemyLastHeight",
 * and OnEventDone, which cleans up. Enemies registered per world are kept separately and serve
 * only unlock queries.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EnemyManager : Singleton<EnemyManager> {

    // all enemies
    ArrayList _allEnemies;
    
    // first enemy
    Enemy _firstEnemy;

    // if the game first flow
    bool _firstEnemyNeverEncountered;
    
    // Enemy types
    Dictionary<string, int> _enemyTypeDict = new Dictionary<string, int>();
    
    // enemies allowed in the flow
    string _examEnemyTypes = string.Empty;
    /// <summary>
    /// Pool of Enemy objects to draw spawns from. _UpdateAllowedEnemies refills it only when it is
    /// null or empty, and each drawn enemy is removed, so the pool drains before it is rebuilt;
    /// _Reset sets it to null.
    /// </summary>
    ArrayList _allowedEnemies = new ArrayList();

    /// <summary>
    /// Enemy lists keyed by world id, filled by RegisterEnemy and read only by the unlock queries;
    /// unrelated to the _enemies spawn list.
    /// </summary>
    Dictionary<string, ArrayList> _worldEnemies = new Dictionary<string, ArrayList>();

    // number of enemies
    int _enemyCount = 0;
    
    // height at which to show enemy event again
    float _nextEventHeight = 0;
    
    // active enemies
    ArrayList _activeEnemies = new ArrayList();
    /// <summary>
    /// InGameEvent components that were spawned and not yet cleaned up; any entry here makes both
    /// spawn checks return null.
    /// </summary>
    ArrayList _runningEvents = new ArrayList();

    // track whether there is an event in progress
    InGameEvent _startingEvent = null;

    // enemy types allowed for the current spawn
    string _currentEnemyTypes;
    /// <summary>
    /// Tower level of the last normal spawn; when "TowerLevel" differs from it, _GetEnemiesToSpawn
    /// resets _currentEnemyLevel so the new level may spawn again.
    /// </summary>
    int _spawnTowerLevel;
    /// <summary>
    /// Checkpoint band that last spawned on _spawnTowerLevel; it also selects which cast-height
    /// setting _GetCastHeight reads.
    /// </summary>
    ENEMY_LEVEL _currentEnemyLevel;
    
    /// <summary>
    /// Name-to-index table filled lazily on first access while empty; indices run 0 to 5 in the
    /// order added, e.g. "EnemyIce" is 1 and "EnemyTilt" is 5. TriggerEnemyForSpecialTower uses
    /// these values to index _enemies, and a name outside the six throws KeyNotFoundException.
    /// </summary>
    Dictionary<string, int> enemyTypeDict {
        get {
            // build once
            if(_enemyTypeDict.Count <= 0) {
                int index = 0;
                _enemyTypeDict.Add("EnemySpeedUp", index++);
                _enemyTypeDict.Add("EnemyIce", index++);
                _enemyTypeDict.Add("EnemyObstacle", index++);
                _enemyTypeDict.Add("EnemyInvisible", index++);
                _enemyTypeDict.Add("EnemyLarge", index++);
                _enemyTypeDict.Add("EnemyTilt", index++);
            }
            
            return _enemyTypeDict;
        }
    }

    // all enemies
    ArrayList _enemies {
        // Built once on first access by enumerating enemyTypeDict, creating one Enemy per entry
        // with null and 0 as the other constructor arguments, and cached in _allEnemies. Until
        // this runs, _allEnemies stays null, which makes the blocking methods do nothing.
        get {
            if(_allEnemies == null)
            {
                _allEnemies = new ArrayList();
                // add enemies from the type dictionary
                foreach(KeyValuePair<string, int> kvp in enemyTypeDict) {
                    _allEnemies.Add(new Enemy(kvp.Key, null, 0));
                }
            }
            return _allEnemies;
        }
    }
    
    // enemies
    public ArrayList enemies {
        get { return _enemies; }
    }
	
	// Use this for initialization
	void Start () {
        // Keeps the manager alive across scene loads, so listeners registered in Init stay
        // attached.
        DontDestroyOnLoad(transform.gameObject);
	}
    
    /// <summary>
    /// Listeners are registered only here, so no height or game events arrive until Init is called;
    /// it ends with _Reset to set the starting thresholds.
    /// </summary>
    public void Init() {
        // register event listeners
        Singleton<EventManager>.Instance.AddEventListener("Height", _HandleHeightChanged);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_OVER, _HandleGameOver);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, _HandleGameEnd);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleGameStart);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, _HandlePointReached);
        _Reset();
    }
    
    /// <summary>
    /// Listeners are removed only while the EventManager singleton still exists; running events are
    /// torn down either way.
    /// </summary>
    void OnDestroy() {
        // remove event listeners
        if(Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener("Height", _HandleHeightChanged);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_OVER, _HandleGameOver);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleGameEnd);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleGameStart);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandlePointReached);
        }
        _Cleanup();
    }
    
    /// <summary>
    /// Creates the world's list on first use; the same enemy can be added more than once.
    /// </summary>
    public void RegisterEnemy(string worldId, Enemy enemy) {
        if (!_worldEnemies.ContainsKey(worldId)) {
            _worldEnemies[worldId] = new ArrayList();
        }
        _worldEnemies[worldId].Add(enemy);
    }

    void _Cleanup() {
        // Iterates a clone because _CleanupEvent removes each event from _runningEvents, and
        // changing an ArrayList inside its own foreach throws InvalidOperationException.
        var arrCopy = _runningEvents.Clone() as ArrayList;
        foreach(InGameEvent inGameEvent in arrCopy)   {
            if(inGameEvent != null)
            {
                // The event's own Cleanup(false) runs before the manager unhooks its callbacks and
                // destroys the object.
                inGameEvent.Cleanup(false);
                _CleanupEvent(inGameEvent);
            }
        }
        // Fresh lists replace the old ones, so any entries not removed in the loop are dropped as
        // well.
        _runningEvents = new ArrayList();
        _activeEnemies = new ArrayList();
    }
    
    void _HandleGameStart(BaseEvent evt) {
        // reset variables
        _Reset();
    }
    
    // cleanup when the game ends
    void _HandleGameEnd(BaseEvent evt) {
        // At game end, events are removed and spawn state is reset; a game over only removes
        // events and keeps counters and thresholds.
        _Cleanup();
        _Reset();
    }
    
    // cleanup when the game is over
    void _HandleGameOver(BaseEvent evt) {
        _Cleanup();
    }
    
    /// <summary>
    /// Clears the per-run spawn state. _allowedEnemies becomes null, so the next draw rebuilds the
    /// pool.
    /// </summary>
    void _Reset() {
        _allowedEnemies = null;
        _enemyCount = 0;
        _nextEventHeight = Singleton<VarManager>.Instance.GetVar<int>("EnemyStartHeight");
        _startingEvent = null;
        // True only when a first enemy is set and its stored "_End_Count_Total" is 0; the flag is
        // fixed for the rest of the run.
        _firstEnemyNeverEncountered = (_firstEnemy != null) && (Singleton<VarManager>.Instance.GetVar<float>(_firstEnemy.id + "_End_Count_Total") == 0);
        _currentEnemyTypes = null;
        _spawnTowerLevel = 0;
        _currentEnemyLevel = ENEMY_LEVEL.ENEMY_LEVEL_NONE;
        // The wizard start height becomes the first threshold that _GetRandomEnemiesToSpawn
        // compares "Height" against.
        Singleton<VarManager>.Instance.SetVar<float>("EnemyLastHeight", Singleton<SettingsManager>.Instance.wizardStartHeight);
    }
    
    void _HandleHeightChanged(BaseEvent evt) {
        // Special tower levels suppress all height-driven spawns; those levels use
        // TriggerEnemyForSpecialTower instead.
        if(Singleton<SpecialTowerLevelManager>.Instance.levelType != STLevelType.None)
            return;
            
        // check if an enemy should be shown
        if(Singleton<GameManager>.Instance.gameType != GameType.TASK && (_currentEnemyTypes = _GetEnemiesToSpawn()) != null)
        {
            _TriggerEnemy();
        }

        if( Singleton<GameManager>.Instance.gameType == GameType.TASK && (_currentEnemyTypes = _GetRandomEnemiesToSpawn()) != null)
        {
            // In task games the event height is the stored threshold plus wizardCastHeight; e.g. a
            // threshold of 500 and a cast height of 50 place the event at 550.
            float height = Singleton<VarManager>.Instance.GetVar<float>("EnemyLastHeight");
            height += Singleton<SettingsManager>.Instance.wizardCastHeight;
            // Parks the threshold far above any reachable height, so no further task spawn happens
            // until _HandleEnemyMovedOut stores a real next height.
            Singleton<VarManager>.Instance.SetVar<float>("EnemyLastHeight", 100000000f);
            _TriggerEnemy(height);
        }
    }

    bool _InRange(int num, int start, int end) {
        // Inclusive at both ends: 3 is in range for start 3 and end 5.
        return num >= start && num <= end;
    }

    string _GetRandomEnemiesToSpawn()
    {
        // Spawning needs the "GAME" state, no running event and no reward stage, the same gate as
        // _GetEnemiesToSpawn.
        if(Singleton<StateManager>.Instance.state != "GAME" || _runningEvents.Count > 0 || Singleton<RewardStage>.Instance.inStage)
            return null;

        if( _examEnemyTypes == string.Empty)
            return null;

        float curHeight = Singleton<VarManager>.Instance.GetVar<float>("Height");
        float lastCastHeight = Singleton<VarManager>.Instance.GetVar<float>("EnemyLastHeight");
        // No spawn until "Height" reaches the threshold set by _Reset or by _HandleEnemyMovedOut.
        if( curHeight < lastCastHeight )
        {
            return null;
        }

        // Task spawns always count as band 1.
        _currentEnemyLevel = ENEMY_LEVEL.ENEMY_LEVEL_1;
        return _examEnemyTypes;
    }

    // enemies to spawn depending on current height
    string _GetEnemiesToSpawn() {
        // check if there are enemy levels
        if(Singleton<StateManager>.Instance.state != "GAME" || _runningEvents.Count > 0 || Singleton<RewardStage>.Instance.inStage)
            return null;
        int curTowerLevel = Singleton<VarManager>.Instance.GetVar<int>("TowerLevel");
        // A tower level outside both configured checkpoint windows never spawns.
        if (!_InRange(curTowerLevel, Singleton<SettingsManager>.Instance.enemyStartCheckpoint1, Singleton<SettingsManager>.Instance.enemyEndCheckpoint1) &&
            !_InRange(curTowerLevel, Singleton<SettingsManager>.Instance.enemyStartCheckpoint2, Singleton<SettingsManager>.Instance.enemyEndCheckpoint2))
            return null;

        // A new tower level clears the band, so each level starts with band 2 available (if it is
        // in window 2) and then band 1.
        if (curTowerLevel != _spawnTowerLevel)
            _currentEnemyLevel = ENEMY_LEVEL.ENEMY_LEVEL_NONE;
        
        float spawnHeight = 0f;
        string enemyType = null;
        ENEMY_LEVEL newEnemyLevel = ENEMY_LEVEL.ENEMY_LEVEL_NONE;

        // Band 2 is tried only when nothing has spawned yet on this level, and band 1 only when
        // the band isn't already 1. For a level inside both windows this gives at most one band-2
        // spawn and then one band-1 spawn; for a level inside window 1 only, it gives one band-1
        // spawn.
        if (_InRange(curTowerLevel, Singleton<SettingsManager>.Instance.enemyStartCheckpoint2, Singleton<SettingsManager>.Instance.enemyEndCheckpoint2) && _currentEnemyLevel == ENEMY_LEVEL.ENEMY_LEVEL_NONE)
        {
            spawnHeight = _GetHeightByHeightArgsment(Singleton<SettingsManager>.Instance.enemySpawnHeight2, curTowerLevel);
            enemyType = Singleton<SettingsManager>.Instance.enemyType2;
            newEnemyLevel = ENEMY_LEVEL.ENEMY_LEVEL_2;
        }
        else if (_InRange(curTowerLevel, Singleton<SettingsManager>.Instance.enemyStartCheckpoint1, Singleton<SettingsManager>.Instance.enemyEndCheckpoint1) && _currentEnemyLevel != ENEMY_LEVEL.ENEMY_LEVEL_1)
        {
            spawnHeight = _GetHeightByHeightArgsment(Singleton<SettingsManager>.Instance.enemySpawnHeight1, curTowerLevel);
            enemyType = Singleton<SettingsManager>.Instance.enemyType1;
            newEnemyLevel = ENEMY_LEVEL.ENEMY_LEVEL_1;
        }
        else
            return null;

        float height = Singleton<VarManager>.Instance.GetVar<float>("Height");
        // Band and level are recorded only when the height is reached, so an unmet spawn height is
        // re-evaluated on every height event.
        if (height >= spawnHeight)
        {
            Debug.Log("[enemy]tower level:" + curTowerLevel + "; type:" + enemyType + "; current heigt:" + height + "; spawn height:" + spawnHeight);
            _currentEnemyLevel = newEnemyLevel;
            _spawnTowerLevel = curTowerLevel;
            return enemyType;
        }
        
        return null;
    }

    /// <summary>
    /// Interpolates between the previous and current tower-level height requirements. For "0.5;10"
    /// with previous 100 and current 300, the result is 100 + 200 × 0.5 + 10 = 210. A malformed
    /// setting leaves x and y at 0, which yields the previous level's height.
    /// </summary>
    float _GetHeightByHeightArgsment(string heightArgString, int currentTowerLevel)
    {
        float x = 0;
        float y = 0;
        int curLevelNeededHeight = Singleton<TowerLevelManager>.Instance.GetCurrentHeightNeeded();
        int preLevelNeededHeight = Singleton<TowerLevelManager>.Instance.GetPreviousHeightNeeded();

        _GetHeightXYArgument(heightArgString, ref x, ref y);

        return preLevelNeededHeight + (curLevelNeededHeight - preLevelNeededHeight) * x + y;
    }

    /// <summary>
    /// Reads "x;y" into the ref arguments; parts after the second are ignored. On fewer than two
    /// non-empty parts it logs an error and leaves the caller's values untouched, so the caller's
    /// initial values act as defaults. A null string throws on Split, and non-numeric parts make
    /// float.Parse throw FormatException, using the current culture.
    /// </summary>
    void _GetHeightXYArgument(string heightArgString, ref float x, ref float y)
    {
        string[] heightParameters = heightArgString.Split(';');
        if (heightParameters.Length < 2 ||
            heightParameters[0] == null || heightParameters[0].Length == 0 ||
            heightParameters[1] == null || heightParameters[1].Length == 0)
        {
            Debug.LogError("Error Enemy Height Arguments");
            return;
        }

        x = float.Parse(heightParameters[0]);
        y = float.Parse(heightParameters[1]);
    }

    float _GetCastHeight()
    {
        float castHeight = 0;
        // Band 1 uses enemyCastHeight1; any other band, including NONE, uses enemyCastHeight2.
        if (_currentEnemyLevel == ENEMY_LEVEL.ENEMY_LEVEL_1)
        {
            castHeight = _GetHeightByHeightArgsment(Singleton<SettingsManager>.Instance.enemyCastHeight1, Singleton<VarManager>.Instance.GetVar<int>("TowerLevel"));
        }
        else
        {
            castHeight = _GetHeightByHeightArgsment(Singleton<SettingsManager>.Instance.enemyCastHeight2, Singleton<VarManager>.Instance.GetVar<int>("TowerLevel"));
        }
        return castHeight;
    }
    
    void _TriggerEnemy(float height)
    {
        // While a spawned event hasn't moved out or finished, further triggers are dropped rather
        // than queued.
        if(_startingEvent != null)
            return;
        
        // check for new enemy
        Enemy enemy = _GetNextEnemy();
        if(enemy == null)
            return;
            
        // Counts only triggers that actually produced an enemy.
        _enemyCount++;
            
        _CreateEnemy(enemy, height);
    }
    
    void _TriggerEnemy() {
        _TriggerEnemy(_GetCastHeight());
    }
    
    void _CreateEnemy(Enemy enemy, float height)
    {
        // The prefab name is the enemy id plus a fixed suffix; a prefab without an InGameEvent
        // component makes the next lines throw NullReferenceException.
        GameObject go = Singleton<ResourceManager>.Instance.InstantiateByName(enemy.id + "EVENT_NAME");
        InGameEvent inGameEvent = go.GetComponent<InGameEvent>();
        // Both callbacks are subscribed, and eventHeight and enemy are set, before Init(0) runs.
        inGameEvent.OnEventDone += _HandleEventDone;
        inGameEvent.OnEnemyMovedOut += _HandleEnemyMovedOut;
        inGameEvent.eventHeight = height;
        inGameEvent.enemy = enemy;
        inGameEvent.Init(0);
        
        // add to active enemies
        _activeEnemies.Add(enemy);
        
        // add to events
        _runningEvents.Add(inGameEvent);
        // Becoming the starting event blocks _TriggerEnemy until _HandleEnemyMovedOut or
        // _HandleEventDone clears it.
        _startingEvent = inGameEvent;
    }

    void _CreateEnemy(Enemy enemy)
    {
        _CreateEnemy(enemy, _GetCastHeight());
    }
    
    // get next enemy to spawn
    Enemy _GetNextEnemy() {
        // Pool selection happens in two passes. Any enemy whose "INTRODUCTION_SHOWN" var is false
        // is returned first, in pool order. Otherwise a weighted random draw favours enemies
        // encountered less often.
        _UpdateAllowedEnemies();
        Enemy enemyToAdd = null;
        
        // copy the allowed enemies
        ArrayList allowedEnemiesCopy = _allowedEnemies.Clone() as ArrayList;
        foreach(Enemy enemy in allowedEnemiesCopy)  {
            // check if the enemy has already been introduced once
            if(!Singleton<VarManager>.Instance.GetVar<bool>(enemy.id + "INTRODUCTION_SHOWN")) {
                _allowedEnemies.Remove(enemy);
                return enemy;
            }
        }
        
        // count the number of times that enemies have been encountered before
        int numEnemyEncountersTotal = 0;
        foreach(Enemy enemy in allowedEnemiesCopy)  {
            int numEnemyEncounters = (int) Singleton<VarManager>.Instance.GetVar<float>(enemy.id + "_End_Count_Total");
            numEnemyEncountersTotal += numEnemyEncounters;
        }
        // The +1 keeps every weight at least 1, even for the most-encountered enemy.
        numEnemyEncountersTotal ++;
        
        int totalChance = 0;
        ArrayList list = new ArrayList();
        foreach(Enemy enemy in allowedEnemiesCopy)  {
            // total encounters of the enemy event
            int numEnemyEncounters = (int) Singleton<VarManager>.Instance.GetVar<float>(enemy.id + "_End_Count_Total");
            EnemyChanceStruct enemyChance = new EnemyChanceStruct();
            // Weight is the total minus the enemy's own count. With counts A = 2 and B = 0, the
            // total is 3, so A weighs 1 and B weighs 3.
            enemyChance.chance = numEnemyEncountersTotal - numEnemyEncounters;
            enemyChance.enemy = enemy;
            list.Add(enemyChance);
            totalChance += enemyChance.chance;
        }
        
        // get an enemy from the collection
        int rnd = UnityEngine.Random.Range(0, totalChance);
        int chanceSum = 0;
        foreach(EnemyChanceStruct enemyChance in list)
        {
            chanceSum += enemyChance.chance;
            
            if(rnd <= chanceSum)
            {
                enemyToAdd = enemyChance.enemy;
                break; 
            }   
        }
        
        // remove enemy from list
        if(enemyToAdd != null) {
            _allowedEnemies.Remove(enemyToAdd);
        }
        
        return enemyToAdd;
    }
    
    // update list of enemy types allowed in this game
    void _UpdateAllowedEnemies() {
        // A non-empty pool is kept even if _currentEnemyTypes has changed since it was built.
        if(_allowedEnemies != null && _allowedEnemies.Count > 0)
            return;
        
        _allowedEnemies = new ArrayList();
        
        // add first enemy if it has not been encountered before
        if(_firstEnemy != null && _firstEnemyNeverEncountered && Singleton<VarManager>.Instance.GetVar<int>(_firstEnemy.id + "_End_Count") == 0) {
            _allowedEnemies.Add(_firstEnemy);
        }
        
        // add the rest of the enemies if the first enemy has been dealt with
        if(_allowedEnemies.Count == 0) {
            // get the list of enemy ids allowed for this game
            string[] types;
            if(_currentEnemyTypes != null) {
                // "0;3;3" adds _enemies[0] once and _enemies[3] twice. Empty pieces are skipped,
                // indices outside _enemies are dropped, and non-numeric pieces make int.Parse
                // throw FormatException.
                types = _currentEnemyTypes.Split(';');         
                for(int i = 0, count = types.GetLength(0); i < count; i++)
                {
                    if(types[i] == null || types[i].Length == 0)
                        continue;

                    int num = int.Parse(types[i]);
                    if(num < _enemies.Count && num >= 0)
                    {
                        _allowedEnemies.Add(_enemies[num]);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// True if any active enemy's id matches the given type string.
    /// </summary>
    bool _IsEnemyTypeActive(string type) {
        foreach(var e in _activeEnemies)
        {
            Enemy enemy = e as Enemy;
            if(enemy.id == type)
                return true;
            
        }
        return false;
    }
    
    // set the height of the next enemy when the current one leaves
    void _HandleEnemyMovedOut(InGameEvent inGameEvent) {
        // Unsubscribes itself, so each event reports moving out once; clearing _startingEvent lets
        // the next trigger proceed.
        inGameEvent.OnEnemyMovedOut -= _HandleEnemyMovedOut;
        _startingEvent = null;

        float height = Singleton<VarManager>.Instance.GetVar<float>("Height");
        float before = 300;
        float after = 400;
        // The next threshold is the current height plus a random float between the two
        // wizardSpawnInterval values, or between 300 and 400 if the setting is malformed; e.g.
        // height 1000 with "200;250" gives 1200 to 1250.
        _GetHeightXYArgument(Singleton<SettingsManager>.Instance.wizardSpawnInterval, ref before, ref after);
        height += UnityEngine.Random.Range(before, after);
        Debug.Log("leave with next : " + height);
        Singleton<VarManager>.Instance.SetVar<float>("EnemyLastHeight", height);
        // Physics is unpaused here, when the enemy leaves.
        Singleton<VarManager>.Instance.SetVar<bool>("PHYSICS_PAUSED", false);
    }
    
    void _HandlePointReached(BaseEvent evt)
    {
        // Blocks every running event at a checkpoint, but only when an enemy is active and
        // _enemies has been built at least once. A copy is iterated so the loop is unaffected if
        // the list changes during Block.
        if( HasActiveEnemies() && _allEnemies != null)
        {
            var arrCopyActive = _runningEvents.Clone() as ArrayList;
            foreach(InGameEvent inGameEvent in arrCopyActive)
            {
                if(inGameEvent != null)
                {
                    inGameEvent.Block();
                }
            }
        }
    }

    // called when an event is done
    void _HandleEventDone(InGameEvent inGameEvent) {
        // cleanup
        _CleanupEvent(inGameEvent);
        
        if(inGameEvent.gameObject != null)
            Destroy(inGameEvent.gameObject);
            
        if(_startingEvent == inGameEvent)
            _startingEvent = null;

        // The next height is the current height plus a random int from "EnemyHeightIncreaseMin" up
        // to, but excluding, "EnemyHeightIncreaseMax".
        _nextEventHeight = Singleton<VarManager>.Instance.GetVar<float>("Height") + UnityEngine.Random.Range(Singleton<VarManager>.Instance.GetVar<int>("EnemyHeightIncreaseMin"), Singleton<VarManager>.Instance.GetVar<int>("EnemyHeightIncreaseMax"));
    }
    
    // cleanup after an event
    void _CleanupEvent(InGameEvent inGameEvent) {
        // Unhooking both callbacks stops a destroyed event from calling back into the manager;
        // Remove on both lists does nothing if the entry is already gone.
        inGameEvent.OnEventDone -= _HandleEventDone;
        inGameEvent.OnEnemyMovedOut -= _HandleEnemyMovedOut;
        if(inGameEvent.gameObject != null)
            Destroy(inGameEvent.gameObject);
        
        // remove from events
        _runningEvents.Remove(inGameEvent);

        // remove the enemy from the active enemy collection
        _activeEnemies.Remove(inGameEvent.enemy);
    }

    public bool HasActiveEnemies()
    {
        return _activeEnemies != null && _activeEnemies.Count > 0;
    }
    
    // enemy that should be handled first
    public Enemy firstEnemy {
        get { return _firstEnemy; }
        // Setting the first enemy does not update _firstEnemyNeverEncountered; the flag is
        // recomputed at the next _Reset.
        set { _firstEnemy = value; }
    }
    
    // Get flag indicating first enemy never encountered before
    public bool inFirstEnemyFlow {
        get { return _firstEnemyNeverEncountered; }
    }

    /// <summary>
    /// Linear search over all worlds; the first enemy with a matching id decides the result, and an
    /// unknown id returns false.
    /// </summary>
    public bool getEnemyUnlockedById(string enemyId)
    {
        foreach (ArrayList enemies in _worldEnemies.Values)
        {
            foreach (Enemy enemy in enemies)
            {
                if (enemy.id == enemyId)
                    return enemy.unlocked;
            }
        }
        return false;
    }

    /// <summary>
    /// Maximum unlockVarValue among enemies using that var name; 0 when none match or all values
    /// are 0 or below.
    /// </summary>
    public int getHeighestUnlockValue(string unlockVarName)
    {
        int heighest = 0;
        foreach (ArrayList enemies in _worldEnemies.Values)
        {
            foreach (Enemy enemy in enemies)
            {
                if(enemy.unlockVarName == unlockVarName && enemy.unlockVarValue > heighest)
                {
                    heighest = enemy.unlockVarValue;
                }
            }
        }
        return heighest;
    }

    public InGameEvent currentEnemy
    {
        // The starting event, or null once it has moved out or finished.
        get{return _startingEvent;}
    }

	public void BlockEnermy()
	{
		// Same blocking as the checkpoint handler, callable directly.
		if( HasActiveEnemies() && _allEnemies != null)
		{
			var arrCopyActive = _runningEvents.Clone() as ArrayList;
			foreach(InGameEvent inGameEvent in arrCopyActive)
			{
				if(inGameEvent != null)
				{
					inGameEvent.Block();
				}
			}
		}
	}
	
	public void TriggerEnemyForSpecialTower(string enemyType)
	{
        // Band 1 on TowerLevel + 1 means that, when normal play reaches the next level, it keeps
        // band 1, so _GetEnemiesToSpawn spawns nothing on that level.
        _currentEnemyLevel = ENEMY_LEVEL.ENEMY_LEVEL_1;
        _spawnTowerLevel = Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") + 1;
        _currentEnemyTypes = enemyType;
		// Spawns at the current height through the -1 sentinel, skipping the pool and the
		// _startingEvent check, then forbids spell casting on the new event.
		_CreateEnemyEvent(enemyTypeDict[enemyType], -1f).ForbidCastSpell();
	}

    /// <summary>
    /// Builds an event directly from a type index into _enemies; an index outside _enemies throws.
    /// The exact -1 sentinel means the current "Height". castLevel goes to Init, and the new event
    /// replaces _startingEvent without checking it.
    /// </summary>
    InGameEvent _CreateEnemyEvent(int type, float spawnedHeight = -1, int castLevel = 0)
    {
        if (spawnedHeight == -1)
            spawnedHeight = Singleton<VarManager>.Instance.GetVar<float>("Height");
        
        Enemy enemy = _enemies[type] as Enemy;
        GameObject go = Singleton<ResourceManager>.Instance.InstantiateByName(enemy.id + "EVENT_NAME");
        InGameEvent inGameEvent = go.GetComponent<InGameEvent>();
        inGameEvent.OnEventDone += _HandleEventDone;
        inGameEvent.OnEnemyMovedOut += _HandleEnemyMovedOut;
        inGameEvent.eventHeight = spawnedHeight;
        inGameEvent.enemy = enemy;
        inGameEvent.Init(castLevel);
        
        // add to active enemies
        _activeEnemies.Add(enemy);
        
        // add to events
        _runningEvents.Add(inGameEvent);
        _startingEvent = inGameEvent;

        return inGameEvent;
    }

    public void TriggerEnemyForTask(int enemyType, int enemyLevel, float spawnedHeight)
    {
        // enemyLevel becomes the event's cast level, and a spawnedHeight of -1 means the current
        // height.
        _CreateEnemyEvent(enemyType, spawnedHeight, enemyLevel);
    }
}
