/*
 * Keeps the running score in the "NEW_SCORE_IN_GAME" variable, driven by game events. Brick
 * scoring is deferred: on each spawn the previously spawned brick is scored and then replaced by
 * the new one. That score uses the multiplier stored when the brick was placed and the width
 * extension found when it collided. START_GAME resets the state, END_GAME adds a height bonus, and
 * UpdateMaxScore compares the result with the stored best; score-change events pulse the score
 * icon.
 */
using System;
using UnityEngine;
using System.Collections;

public class ScoreManager : Singleton<ScoreManager>
{
    private float _prevHeight           = 0;        // Score will add by height difference
    private Brick _prevBrick            = null;     // Score will add by prev brick
    /// <summary>
    /// Width-extension points earned by _prevBrick. They are set on collision, or for a roof inside
    /// AddScoreForBrick, and cleared after every spawn once the previous brick has been scored.
    /// </summary>
    private int   _widthExScore         = 0;
    /// <summary>
    /// Set from _ScoreMultiplierForBrick when _prevBrick is placed. It is not cleared on spawn, so
    /// a brick with no matching placement is scored with the last stored value.
    /// </summary>
    private float _prevBrickMul         = 1.0f;
    
    private GameObject _evaluation;
    
    private GameObject _scoreIcon       = null;
    private Camera _topGUICamera        = null;
    /// <summary>
    /// The last collision result. AddScoreForBrick keeps the combo alive while it shows an
    /// extension, and it is not cleared between bricks.
    /// </summary>
    private WidthDiff _widthDiff        = null;
    const          float STAR_ANIME_DELAY = 0.3f;
    /// <summary>
    /// The fraction at or above which a width difference rounds up to the next whole unit.
    /// </summary>
    const          float THRESHOLD_TO_ONE_UINT = 0.4f;
    
    /// <summary>
    /// The world bonus is 1 plus 0.5 per summed world level: a sum of 4 gives 3.0.
    /// </summary>
    const float _baseWorldBonus = 1.0f;
    const float _increaseBaseBonus = 0.5f;
    
    #region Unity Events
    
    void Start()
    {
        _scoreIcon = SceneManager.Instance.GetObject("ScoreLabelContainer");
        
        _evaluation = GameObject.Find("EvaluationSprite");
        
        if (_scoreIcon != null)
            _topGUICamera = NGUITools.FindCameraForLayer(_scoreIcon.layer);
        
        // _Reset runs before the listeners are added, so the score variables and world bonus are
        // set before any brick can be scored.
        _Reset();

        EventManager.Instance.AddEventListener(GameEvent.START_GAME,    _HandleStartGame);
        EventManager.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
        EventManager.Instance.AddEventListener(GameEvent.BRICK_PLACED,  _HandleBrickPlaced);
        EventManager.Instance.AddEventListener(GameEvent.BRICK_COLLIDED,  _HandleBrickCollided);
        EventManager.Instance.AddEventListener(GameEvent.PAUSE,         _HandlePause);
        EventManager.Instance.AddEventListener(GameEvent.RESUME,        _HandleResume);
        EventManager.Instance.AddEventListener(GameEvent.END_GAME,      _HandleEndGame);
        
        EventManager.Instance.AddEventListener("NEW_SCORE_IN_GAME",     _HandleScoreChanged);


    
    }
    
    void OnDestroy()
    {   
        if(EventManager.exists)
        {
            EventManager.Instance.RemoveEventListener(GameEvent.START_GAME,    _HandleStartGame);
            EventManager.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
            EventManager.Instance.RemoveEventListener(GameEvent.BRICK_PLACED,  _HandleBrickPlaced);
            EventManager.Instance.RemoveEventListener(GameEvent.BRICK_COLLIDED,  _HandleBrickCollided);
        EventManager.Instance.RemoveEventListener(GameEvent.PAUSE,         _HandlePause);
            EventManager.Instance.RemoveEventListener(GameEvent.RESUME,        _HandleResume);
            EventManager.Instance.RemoveEventListener(GameEvent.END_GAME,      _HandleEndGame);
            
            EventManager.Instance.RemoveEventListener("NEW_SCORE_IN_GAME",     _HandleScoreChanged);
        }
    }
    
    #endregion
    
    // Score
    //--------------------------
    
    public bool UpdateMaxScore()
    {
        // Only a strictly higher in-game score replaces "NEW_SCORE". In that case HaveNewMaxScore
        // is set and the score is logged, posted and sent to the ranking. Level info is saved and
        // posted on every call, with the result passed in to say whether a new best was set.
        bool ret = false;
        int newScoreInGame  = VarManager.Instance.GetVar<int>("NEW_SCORE_IN_GAME");
        int maxScore        = VarManager.Instance.GetVar<int>("NEW_SCORE");
        
        if(maxScore < newScoreInGame)
        {
            VarManager.Instance.SetVar<int>("NEW_SCORE",                    newScoreInGame);
            VarManager.Instance.SetVar<bool>("HaveNewMaxScore",             true);

            LogUtil.Instance.SaveNewMaxScoreInfo();
            HttpBusiness.Instance.PostNewMaxScoreInfo();


            RalmeTor.SetMyRankScore(RankingListDialog.rankID, 1, newScoreInGame, null, null);
            Debug.Log("[RalmeTor SetMyRankScore] SetRankScore number : " + newScoreInGame);
            
            ret = true;
        }
        
        
        LogUtil.Instance.SaveLevelInfo(true, ret, false);

        HttpBusiness.Instance.PostLevelInfo();   
        
       

        return ret;
    }
    
    
    /// <summary>
    /// Clears per-game state and is called from Start and on START_GAME. The combo and max combo
    /// are zeroed along with the score, and the world bonus is re-read from WorldManager.
    /// </summary>
    private void _Reset()
    {
        _prevHeight     = 0.0f;
        _prevBrick      = null;
        
        _prevBrickMul   = SettingsManager.Instance.normalBrickScoreMultiplier;
        
        _widthExScore   = 0;
        
        VarManager.Instance.SetVar<int>("NEW_SCORE_IN_GAME",   0);
        VarManager.Instance.SetVar<int>("COMBO",   0);
        VarManager.Instance.SetVar<int>("MaxCombo", 0);

        UpdateBonus();
    }
    
    public void UpdateBonus()
    {
        int worldSum = WorldManager.Instance.sumOfWorldLevel;
        NELogger.TagLog("Sum Of Level",worldSum.ToString());
        VarManager.Instance.SetVar<float>("SCORE_WORLD_BONUS", (float) worldSum * _increaseBaseBonus + _baseWorldBonus);  
    }

    public void AddScoreForBrick(Brick brick, bool isRoof = false)
    {
        // Nothing is scored for a null brick, which is the case on the first spawn of a game, or
        // in TASK games.
        if(brick == null || GameManager.Instance.gameType == GameType.TASK) return;
            
        float currHeight = VarManager.Instance.GetVar<float>("Height");
        // The height gain since the last recorded peak, rounded to whole units: a previous peak of
        // 3.0 and a current height of 4.6 give 2.
        int heightDiff   = Mathf.RoundToInt(currHeight - _prevHeight);
        
        float multiplier = 1.0f;
        int combos = VarManager.Instance.GetVar<int>("COMBO");
        
        // A roof resets the combo and recomputes this brick's width extension directly instead of
        // using the collision handler's value.
        if(isRoof)
        {
            VarManager.Instance.SetVar<int>("COMBO",   0);
            WidthDiff wDiff = _CalcWidthExForBrick(brick);
            _widthExScore   = Mathf.RoundToInt(wDiff.exWidth() * SettingsManager.Instance.exWidthMultiplier); 
        }
        else if(heightDiff > 0)
        {
            combos++;
            VarManager.Instance.SetVar<int>("COMBO",   combos);
            
            Singleton<RewardStage>.Instance.AddEnergyForCombo(combos);
            
            multiplier  = _CalcMultiplier(heightDiff, combos);
            
            if(VarManager.Instance.GetVar<int>("MaxCombo") < combos)
            {
                VarManager.Instance.SetVar<int>("MaxCombo", combos);
            }
        }
        else if (_widthDiff == null || _widthDiff.exWidth() <= 0 )
        {
            VarManager.Instance.SetVar<int>("COMBO",   0);
        }
        
        // Add score for Brick 
        int baseScoreForBrick   = Mathf.RoundToInt(SettingsManager.Instance.scorePerBrick
                                                    * _prevBrickMul * _widthExScore);
        // Each scored brick gets a width part and a height part, and the height multiplier stays 1
        // even with no gain. Example: scorePerBrick 10, stored multiplier 1, widthExScore 2 and
        // height multiplier 1 give 20 + 10 = 30.
        int heightScoreForBrick = Mathf.RoundToInt(SettingsManager.Instance.scorePerBrick
                                                    * _prevBrickMul * multiplier);
        
        int score = baseScoreForBrick + heightScoreForBrick;
        
        // The world bonus scales the sum: 30 with a bonus of 1.5 gives 45.
        score = Mathf.RoundToInt(score * VarManager.Instance.GetVar<float>("SCORE_WORLD_BONUS"));
        
        // The floating number appears only for positive scores, at the brick's position; the score
        // is added either way.
        if( score > 0){
            var gradNumPanel = ResourceManager.Instance.InstantiateByName("GRADIENT_NUMBER_PANEL").GetComponent<GradientNumberPanel>();
            gradNumPanel.gameObject.transform.position = brick.gameObject.transform.position;
            gradNumPanel.numberLabel.text = score.ToString();
        }
        _AddScore(score);
    }
    
    public void AddScoreForMagicCast()
    {
        _AddScore(SettingsManager.Instance.scoreForMagicCast);
    }
    
    public void AddScoreForEnemyObstruct()
    {
        _AddScore(SettingsManager.Instance.scoreForEnemyObstruct);
    }
    
    public void AddScoreForTowerLevelAchieved(int brickCount)
    {
       // Each brick earns the checkpoint rate, times the base addition plus one increment per
       // tower level above 1. Example: rate 2, 10 bricks, addition 1, increment 0.5 and TowerLevel
       // 3 give 2 × 10 × (1 + 1) = 40.
       int score = Mathf.RoundToInt(
                    SettingsManager.Instance.scorePerBrickForCheckpoint * brickCount
                    * (SettingsManager.Instance.coinCheckpointAddition  
                        + (VarManager.Instance.GetVar<int>("TowerLevel") - 1) * SettingsManager.Instance.coinCheckpointAdditionInc));
        
        _AddScore(score);
    }
    
    public void AddScoreForZappedEnemy()
    {
        _AddScore(SettingsManager.Instance.scoreForZappedEnemy);
    }
    
    float _ScoreMultiplierForBrick(Brick brick)
    {
        // Only GOLDEN bricks with state data map their levels 0 to 3 to special multipliers. Other
        // states, missing data or other levels fall back to the normal multiplier.
        float multiplier = SettingsManager.Instance.normalBrickScoreMultiplier;
        
        if(brick.state == "GOLDEN")
        {
            var stateData = (GoldenBrickStateData)brick.stateData;
            if(stateData != null)
            {
                
                switch(stateData.level)
                {
                  case 0:
                    return SettingsManager.Instance.goldenBrickScoreMultiplier;
                  case 1:
                    return SettingsManager.Instance.eneraldScoreMultiplier;
                  case 2:
                    return SettingsManager.Instance.saphierScoreMultiplier;
                  case 3:
                    return SettingsManager.Instance.rubyScoreMultiplier;
                  default:
                    break;
                }
            }
        }
        
        return multiplier;
    }
    
    float _CalcMultiplier(int heightDiff, int combos)
    {
        // The combo term is clamped to 0..comboMax after the correction and then scaled by the
        // height gain. With comboMultiplier 0.1, comboMax 5, correction -1, 3 combos and a gain of
        // 2, the result is 1 + 0.1 × 2 × 2 = 1.4.
        return 1 + SettingsManager.Instance.comboMultiplier
            * Mathf.Min( SettingsManager.Instance.comboMax, 
                        Mathf.Max (0, combos + SettingsManager.Instance.comboCorrection))
            * heightDiff;
    }

    #region Event Response  
    
    private void _HandleEndGame(BaseEvent evt)
    {
        // The peak height is rounded before the bonus is ceiled: 12.4 rounds to 12, and a
        // multiplier of 1.5 adds 18.
        float maxHeight = Mathf.RoundToInt(VarManager.Instance.GetVar<float>("Score_MaxInGame"));
        _AddScore(Mathf.CeilToInt(SettingsManager.Instance.heightScoreMultiplier * maxHeight));
    }
    
    private void _HandleStartGame(BaseEvent evt)
    {
        _Reset();
            
        if(_evaluation != null)
            _evaluation.SetActive( false );
    }
    
    private void _HandleBrickSpawned(BaseEvent evt)
    {
        // Order matters here. The previous brick is scored before it is replaced and before
        // _prevHeight is raised, so its gain is measured against the peak recorded at the previous
        // spawn.
        AddScoreForBrick(_prevBrick);
        _prevBrick = (Brick)evt.data;

        if (_prevHeight < VarManager.Instance.GetVar<float>("Height"))
        {
            // record the height
            _prevHeight = VarManager.Instance.GetVar<float>("Height");
        }

        
        // Cleared so the new brick starts with no extension until its own collision.
        _widthExScore = 0;
    }
    
    private void _HandlePause(BaseEvent evt)
    {   
        if(_evaluation != null)
            _evaluation.SetActive(false );
    }
    
    private void _HandleResume(BaseEvent evt)
    {
        // The evaluation sprite comes back only in the GAME or TERMINATING states.
        if(StateManager.Instance.state == "GAME" || StateManager.Instance.state == "TERMINATING")
        {
            if(_evaluation != null)
            _evaluation.SetActive(true );
        }
    }
    
    private void _HandleBrickPlaced(BaseEvent evt)
    {
        Brick brick = (Brick)evt.data;
        
        // Placement of any brick other than the current one is ignored.
        if(brick != null && brick == _prevBrick)
            _prevBrickMul = _ScoreMultiplierForBrick(brick);
    }
    
    private void _HandleBrickCollided(BaseEvent evt)
    {
        Brick brick = (Brick)evt.data;
        
        // Only the current brick's collision counts. Each such collision recomputes the extension,
        // adds energy and overwrites the width score.
        if(brick != null && brick == _prevBrick)
        {
            _widthDiff = _CalcWidthExForBrick(brick);
            
            Singleton<RewardStage>.Instance.AddEnergyForWidthEx(_widthDiff.exWidth());
            
            _widthExScore   = Mathf.RoundToInt(_widthDiff.exWidth() * SettingsManager.Instance.exWidthMultiplier);
            
            
            // Only one popup appears: the left gain at the left edge if there is one, otherwise
            // the right gain just past the right edge.
            if( _widthDiff.leftDiff > 0 ){
                GradientNumberPanel gradNumPanel = ResourceManager.Instance.InstantiateByName("GRADIENT_WIDTH_PANEL").GetComponent<GradientNumberPanel>();
                var numberToShow = _widthDiff.leftDiff;
                gradNumPanel.numberLabel.text = "+" + numberToShow.ToString();
                gradNumPanel.numberLabel.fontSize = 30;
                gradNumPanel.liveTime = 2f;
                gradNumPanel.gameObject.transform.position = new Vector3(brick.GetRealLeft(),brick.transform.position.y,brick.transform.position.z-1);
            }else if(_widthDiff.rightDiff > 0){
                GradientNumberPanel gradNumPanel = ResourceManager.Instance.InstantiateByName("GRADIENT_WIDTH_PANEL").GetComponent<GradientNumberPanel>();
                var numberToShow = _widthDiff.rightDiff;
                gradNumPanel.numberLabel.text = "+" + numberToShow.ToString();
                gradNumPanel.numberLabel.fontSize = 30;
                gradNumPanel.liveTime = 2f;
                gradNumPanel.gameObject.transform.position = new Vector3(brick.GetRealRight()+2,brick.transform.position.y,brick.transform.position.z-1);
            }
        }
    }
    
    #endregion
    
    WidthDiff _CalcWidthExForBrick(Brick brick)
    {
        BrickManager.Range exRange = BrickManager.Instance.GetWidthExRangeForBrick(brick);
        
        // Both edges are widened by the gap between a full unit and the collider size before they
        // are compared with the existing range.
        float currLeft   = brick.GetRealLeft() - (1 - SettingsManager.Instance.colliderSize);
        float currRight  = brick.GetRealRight() + (1 - SettingsManager.Instance.colliderSize);
            
        float leftDiff   = exRange.from - currLeft;
        float rightDiff  = currRight - exRange.to;
        
        // Differences are floored unless the fraction is at least 0.4: 1.5 becomes 2 and 1.3
        // becomes 1. A value of -0.7 becomes -1 and is then clamped to 0.
        int correctedLeftDiff = Mathf.FloorToInt(leftDiff);
        int correctedRightDiff = Mathf.FloorToInt(rightDiff);
        
        if(leftDiff - correctedLeftDiff >= THRESHOLD_TO_ONE_UINT) correctedLeftDiff = Mathf.CeilToInt(leftDiff);
        if(rightDiff - correctedRightDiff >= THRESHOLD_TO_ONE_UINT) correctedRightDiff = Mathf.CeilToInt(rightDiff);
        
        WidthDiff ret = new WidthDiff();
        ret.leftDiff = correctedLeftDiff > 0? correctedLeftDiff : 0;
        ret.rightDiff = correctedRightDiff > 0? correctedRightDiff : 0;
        
        return ret;
    }
    
    private void _PlayWidthExAnime(WidthDiff widthDiff, Brick brick)
    {
        // Places one star per unit of extension on each side, all staggered by STAR_ANIME_DELAY.
        // The delay grows only for stars that carry an ExtraWidthStarAnime.
        float delay = 0;
        for(int i=0; i<widthDiff.leftDiff; ++i)
        {
            Vector3 starPos     = new Vector3(brick.GetRealLeft(), brick.transform.position.y, brick.transform.position.z - 1);
            
            GameObject poof     = ResourceManager.Instance.InstantiateByName("ExtraWidthStar", starPos, null);
            ExtraWidthStarAnime anime
                                = poof.GetComponent<ExtraWidthStarAnime>();
            if(anime != null) 
            {    
                anime.PlayWithDelay(delay, _scoreIcon, _topGUICamera);
                delay     += STAR_ANIME_DELAY;
            }
        }
        
        for(int i=0; i<widthDiff.rightDiff; ++i)
        {
            Vector3 starPos     = new Vector3(brick.GetRealRight(), brick.transform.position.y, brick.transform.position.z - 1);
            
            GameObject poof     = ResourceManager.Instance.InstantiateByName("ExtraWidthStar", starPos, null);
            ExtraWidthStarAnime anime
                                = poof.GetComponent<ExtraWidthStarAnime>();
            if(anime != null) 
            {    
                anime.PlayWithDelay(delay, _scoreIcon, _topGUICamera);
                delay     += STAR_ANIME_DELAY;
            }
        }
    }
    
    public void AddScoreForBeyondBuilding(int score)
    {
        // Nothing is added in TASK games.
        if(GameManager.Instance.gameType == GameType.TASK) return;
        
        _AddScore(score);
    }
    
    private void _AddScore(int score)
    {
        VarManager.Instance.AddToVar<int>("NEW_SCORE_IN_GAME", score);
    }
    
    private void _HandleScoreChanged(BaseEvent evt)
    {
        _PlayScoreAnime();
    }
    
    private void _PlayScoreAnime()
    {
        if(_scoreIcon == null) return;
        
        // Stopping any running tween lets a new score change restart the pulse from the icon's
        // current scale.
        iTween.Stop(_scoreIcon);
        Hashtable animArgs = new Hashtable();

        animArgs.Add("time",                0.2f);
        animArgs.Add("x",                   1.1f);
        animArgs.Add("y",                   1.1f);
        animArgs.Add("easetype",            iTween.EaseType.easeOutExpo);
        animArgs.Add("oncompletetarget",    gameObject);
        // The shrink back to 1.0 is called by name, so renaming _ScoreAnimeFinished breaks it.
        animArgs.Add("oncomplete",          "_ScoreAnimeFinished");
        
        iTween.ScaleTo(_scoreIcon, animArgs);
    }
    
    private void _ScoreAnimeFinished()
    {
        Hashtable animArgs = new Hashtable();
        animArgs.Add("time",                0.2f);
        animArgs.Add("x",                   1.0f);
        animArgs.Add("y",                   1.0f);
        animArgs.Add("easetype",            iTween.EaseType.easeOutExpo);
        iTween.ScaleTo(_scoreIcon, animArgs);
    }

    /// <summary>
    /// The whole units of width gained past the existing range on each side; _CalcWidthExForBrick
    /// never makes them negative.
    /// </summary>
    public class WidthDiff
    {
        public int leftDiff;
        public int rightDiff;
        
        public int exWidth(){
            return leftDiff + rightDiff;
        }
    }   
}
