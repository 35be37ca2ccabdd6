/*
 * Tracks the tower level held in the TowerLevel var and turns it into checkpoint heights.
 * Configured levels come in through AddTowerLevel, and indices past them are built on demand from
 * the last configured level and cached. Height events compare the Height var with the current
 * level's heightNeeded. When it is reached the manager levels up: it bumps TowerLevel, records the
 * previous height, freezes bricks and recomputes CheckpointHeight. Tutorial state from
 * TutorialsManager holds back checkpoints and special states during the intro.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TowerLevelManager : Singleton<TowerLevelManager> {

    /// <summary>
    /// Configured levels in the order they were added; index i is tower level i.
    /// </summary>
    private List<TowerLevel> _towerLevels = new List<TowerLevel>();
    /// <summary>
    /// Cache of generated levels past the configured list, keyed "tower" plus the index.
    /// </summary>
    private Hashtable _loopedTowerLevels;

    private GameObject _character;




    #region Initialization

    void Awake() {
        // Keeps this manager alive across scene loads, so its listeners and level caches persist.
        DontDestroyOnLoad(gameObject);
        _AddEventListeners();
        // Looked up once by name at startup and returned by GetCharacter.
        _character = GameObject.Find("CharacterContainer");
        _loopedTowerLevels = new Hashtable();

    }

    void OnDestroy() {
        _RemoveEventListeners();
    }

    private void _AddEventListeners() {
        Singleton<EventManager>.Instance.AddEventListener("Height", _HandleHeightChanged);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.TUTORIAL_COMPLETE, _HandleTutorialComplete);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleGameStart);
    }

    private void _RemoveEventListeners() {
        // Removal is skipped when the EventManager singleton no longer exists.
        if (EventManager.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener("Height", _HandleHeightChanged);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.TUTORIAL_COMPLETE, _HandleTutorialComplete);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleGameStart);
        }
    }

    #endregion Initialization





    #region Setup

    public void AddTowerLevel(TowerLevel towerLevel) {
        _towerLevels.Add(towerLevel);
    }

    /// <summary>
    /// Resets only the TowerLevel var; the configured list and the looped-level cache are kept.
    /// </summary>
    public void Reset() {
        VarManager.Instance.SetVar<int>("TowerLevel", 0);
    }

    private void _HandleGameStart(BaseEvent evt) {
        _UpdateTowerLevel();
    }

    public GameObject GetCharacter() {
        return _character;
    }

    /// <summary>
    /// Bypasses the intro check in _UpdateTowerLevel, so CheckpointHeight is set from the current
    /// level once a tutorial completes, even in the INTRO state.
    /// </summary>
    private void _HandleTutorialComplete(BaseEvent evt) {
        _DoUpdateTowerLevel();
    }



    #endregion Setup





    #region Leveling

    /// <summary>
    /// The order matters: the old special state ends first, then the checkpoint is recomputed, then
    /// the special state for TowerLevel plus one starts. Both special state calls are skipped while
    /// a tutorial is active.
    /// </summary>
    private void _UpdateTowerLevel() {
        // END SPECIAL STATE LEVEL
        if (_prevLevel != null && !TutorialsManager.Instance.hasActiveTutorial) {
            SpecialTowerLevelManager.Instance.EndSpecialState();
        }

        // In the intro, a tutorial without checkpoints gets CheckpointHeight 9999 instead of the
        // level height. _HandleHeightChanged also ignores heights under the same condition.
        if (StateManager.Instance.state == "INTRO" && TutorialsManager.Instance.hasActiveTutorial && !TutorialsManager.Instance.currentTutorial.checkpointsEnabled) {
            VarManager.Instance.SetVar<float>("CheckpointHeight", 9999f);
        } else {
            _DoUpdateTowerLevel();
        }

        // START NEW SPECIAL STATE LEVEL
        if (_currentLevel != null && !TutorialsManager.Instance.hasActiveTutorial) {
            SpecialTowerLevelManager.Instance.StartSpecialState(VarManager.Instance.GetVar<int>("TowerLevel") + 1);
        }
    }
    
    /// <summary>
    /// CheckpointHeight becomes the current level's heightNeeded, or 0 when there is no current
    /// level.
    /// </summary>
    private void _DoUpdateTowerLevel() {
        if (_currentLevel != null) {
            VarManager.Instance.SetVar<float>("CheckpointHeight", _currentLevel.heightNeeded);
            Debug.Log("tower level:" + VarManager.Instance.GetVar<int>("TowerLevel") + "; target height :" + VarManager.Instance.GetVar<float>("CheckpointHeight") + "; drop speed :" + VarManager.Instance.GetVar<float>("BrickDropSpeed"));
        } else {
            VarManager.Instance.SetVar<float>("CheckpointHeight", 0f);
        }
    }

    /// <summary>
    /// Returns early during a checkpoint-free intro tutorial, when there is no current level, or
    /// when the game is not being played.
    /// </summary>
    private void _HandleHeightChanged(BaseEvent evt) {
        if (StateManager.Instance.state == "INTRO" && TutorialsManager.Instance.hasActiveTutorial && !TutorialsManager.Instance.currentTutorial.checkpointsEnabled) {
            return;
        }

        // if we've reached the final level, dont go to next level anymore
        if (_currentLevel == null) {
            return;
        }
        // if not playing, dont level up
        if (NETools.IsNotPlayingGame()) {
            return;
        }




        TowerLevel currentTowerLevel = _currentLevel;
        float currentHeightNeeded = currentTowerLevel.heightNeeded;
        // Height never triggers a level-up while the special level type is BrickLimit.
        if (VarManager.Instance.GetVar<float>("Height") >= currentHeightNeeded && SpecialTowerLevelManager.Instance.levelType != STLevelType.BrickLimit) {
            float prevHeightNeeded = 0;
            if (_prevLevel != null) {
                prevHeightNeeded = _prevLevel.heightNeeded;
            }

            // heightDiff is the span of the level just reached. With a previous heightNeeded of 20
            // and a current one of 35 it is 15; at level 0 the previous height counts as 0.
            float heightDiff = currentHeightNeeded - prevHeightNeeded;

            _LevelUp(heightDiff);
        }
    }

    private void _LevelUp(float size) {
        // While the TUTORIAL_MISSIONS var is false, a checkpoint dispatches GAME_OVER and switches
        // the state to PLACE_ROOF. The level-up steps below still run.
        if (!VarManager.Instance.GetVar<bool>("TUTORIAL_MISSIONS")) {
            EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.GAME_OVER));
            StateManager.Instance.state = "PLACE_ROOF";
        }

        // After this increment, _currentLevel and _prevLevel point one level further on. So
        // SetPrevHeight acts on the new level, and GetPreviousHeightNeeded returns the height just
        // reached.
        VarManager.Instance.AddToVar<int>("TowerLevel", 1);
        if (SpecialTowerLevelManager.Instance.levelType == STLevelType.BrickLimit) {
            // For BrickLimit levels the recorded height is the actual Height rounded to an int,
            // not the configured target.
            _currentLevel.SetPrevHeight(Mathf.RoundToInt(VarManager.Instance.GetVar<float>("Height")));
        } else {
            _currentLevel.SetPrevHeight(GetPreviousHeightNeeded());
        }
        
        EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.CHECKPOINT_REACHED));
        VarManager.Instance.AddToVar<int>("Checkpoints", 1);
        // The per-checkpoint coin counter starts again from 0 for the new level.
        VarManager.Instance.SetVar<int>("CoinsEarnedInCheckpoins", 0);


        


        // LOCK CURRENT BRICKS FOR X TIME
        BrickManager.Instance.FreezeBricks(size);


        // Ends the old special state, sets the next CheckpointHeight and starts the next special
        // state.
        _UpdateTowerLevel();
    }

    public int GetCurrentCoinReward() {
        // Reward is the last level's brick count × coinCheckpoint × (coinCheckpointAddition +
        // (TowerLevel − 1) × coinCheckpointAdditionInc), rounded. For example, 10 bricks with
        // settings 2, 1 and 0.5 at TowerLevel 3 give 10 × 2 × (1 + 2 × 0.5) = 40.
        return Mathf.RoundToInt(BrickManager.Instance.brickCountOfLastTowerLevel * SettingsManager.Instance.coinCheckpoint * (SettingsManager.Instance.coinCheckpointAddition + (VarManager.Instance.GetVar<int>("TowerLevel") - 1) * SettingsManager.Instance.coinCheckpointAdditionInc));
    }

    /// <summary>
    /// Public entry to the same level-up path, where the caller supplies the freeze size instead of
    /// deriving it from heights.
    /// </summary>
    public void OnLevelUp(float heightDiff) {
        _LevelUp(heightDiff);
    }

    #endregion Leveling





    #region Level data access

    /// <summary>
    /// Resolved from the TowerLevel var on every read, so it follows the var and may create a
    /// looped level.
    /// </summary>
    private TowerLevel _currentLevel {
        get {
            return _GetLevelByIndex(VarManager.Instance.GetVar<int>("TowerLevel"));
        }
    }

    private TowerLevel _prevLevel {
        get {
            // At TowerLevel 0 the index is -1 and the result is null. An index inside the list is
            // read directly; any other index goes through the looped cache.
            int index = VarManager.Instance.GetVar<int>("TowerLevel") - 1;
            if (index >= 0 && index < _towerLevels.Count)
                return _towerLevels[index];
            else if (index >= 0)
                return _GetLevelByIndex(index);
            else
                return null;
        }
    }

    public int GetCurrentHeightNeeded() {
        // Reads heightNeeded of the level at TowerLevel, generating a looped level when needed.
        return _currentLevel.heightNeeded;
    }

    public int GetPreviousHeightNeeded() {
        if (_prevLevel != null) {
            return _prevLevel.heightNeeded;
        } else {
            return 0;
        }
    }

    public bool IsLoopingLevel() {
        // True once TowerLevel has moved past every configured level, for example TowerLevel 5
        // with 5 configured levels.
        return VarManager.Instance.GetVar<int>("TowerLevel") >= _towerLevels.Count;
    }

    private TowerLevel _GetLevelByIndex(int index) {
        // An index below the configured count reads the list; otherwise the looped level is
        // created once and then reused.
        if (index < _towerLevels.Count) {
            return _towerLevels[index];
        } else {
            string key = "tower" + index;
            if (!_loopedTowerLevels.ContainsKey(key)) {
                TowerLevel level = _CreateLoopedTowerLevel(index);
                // Only non-null levels are cached; the Hashtable lookup below yields null for a
                // missing key.
                if (level != null) { 
                    _loopedTowerLevels.Add(key, level);
                }
            }

            return (TowerLevel)_loopedTowerLevels[key];
        }
    }

    private TowerLevel _CreateLoopedTowerLevel(int level) {
        // offset counts levels past the end. With 5 configured levels, index 5 gives offset 1 and
        // index 7 gives offset 3, so heightNeeded is the last level's height plus 3 ×
        // loopIncrease. The coin reward is copied from the last level.
        int offset = (level-_towerLevels.Count)+1;
        TowerLevel lastTowerLevel = _towerLevels[_towerLevels.Count-1];
        return new TowerLevel("LEVEL_LOOP" + offset, level, lastTowerLevel.heightNeeded + offset * lastTowerLevel.loopIncrease, lastTowerLevel.coinReward, 0);
    }

    /// <summary>
    /// Collects heightNeeded from level 0 upward until a level reaches maxHeight; total holds the
    /// latest height, not a sum. With heights 10, 25 and 40 and a maxHeight of 30, the list is 10,
    /// 25, 40, which includes the first height at or past the limit.
    /// </summary>
    public List<int> GetTowerLevelHeights(int maxHeight) {
        List<int> heights = new List<int>();

        int total = 0;
        int level = 0;
        while (total < maxHeight) {
            TowerLevel nextLevel = _GetLevelByIndex(level);
            heights.Add(nextLevel.heightNeeded);
            total = nextLevel.heightNeeded;
            level++;
        }

        return heights;
    }

    #endregion Level data access
}
