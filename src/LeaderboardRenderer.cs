/*
 * Fills a menu cell with a friends-only, all-time leaderboard for one world, drawn as a vertical
 * list of row prefabs. On init it picks a state: if the online leaderboard service has failed
 * authentication or is unavailable, it builds a local board; otherwise it shows a spinner until
 * scores arrive. SetData, authentication results and returning to the "MAIN" state each go through
 * _LoadScores, which either requests scores asynchronously or builds the local board. Either path
 * ends in _HandleScoresLoaded. That method clears the children, sorts the scores, pads them and
 * lays the rows out, always showing the current user when they are present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LeaderboardRenderer : MenuItemRenderer
{
    /// <summary>
    /// Fewer scores than this are padded with placeholder rows, so at least three rows are always
    /// drawn.
    /// </summary>
    private const int _MIN_SCORE_COUNT = 3;
    /// <summary>
    /// At most this many rows are drawn. A user ranked below them gets a top-3 block, a separator
    /// and a 3-row window around their own rank, which is 7 rows in all.
    /// </summary>
    private const int _MAX_SCORE_COUNT = 7;

    private List<ScoreData> _scores;
    private IOnlineLeaderboardManager _leaderboardManager;
    /// <summary>
    /// Localization ids for the computer opponents on the local board, paired by index with
    /// _ENEMY_SCORES, so both arrays must keep the same length and order.
    /// </summary>
    private string[] _ENEMY_NAMES = new string[] { "EnemyLarge", "EnemySpeedUp", "EnemyIce", "EnemyInvisible", "EnemyObstacle" };
    private int[] _ENEMY_SCORES = new int[] { 1800, 2700, 3600, 4200, 5200 };

    #region Protected

    protected override void _Init()
    {
        base._Init();
        // The state-change listener is only added when the game is not paused. It reloads scores
        // on each return to "MAIN".
        if (Singleton<StateManager>.Instance.state != "PAUSE")
            Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, _HandleStateChanged);

        // Only an implementation that also supports authentication feedback is kept. Without one,
        // _leaderboardManager stays null and every later _LoadScores call shows the local board.
        if (Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation != null && Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation is IOnlineLeaderboardManager)
        {
            _leaderboardManager = (IOnlineLeaderboardManager)Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation;
            // Removed in _Cleanup, or sooner by the handler itself after a successful
            // authentication.
            _leaderboardManager.AuthenticationResult += _HandleAuthenticationResult;

            if (_leaderboardManager.authenticationFailed || _leaderboardManager.serviceUnavailable)
            {
                _ShowLocalLeaderboard();
            }
            else
            {
                _ShowLoader();
            }
        }
        else
        {
            // The spinner is only a placeholder here. The actual board is built once SetData calls
            // _LoadScores.
            _ShowLoader();
        }
    }

    protected override void _Cleanup()
    {
        // The event manager may already be gone during teardown, so removal is skipped rather than
        // re-creating it.
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, _HandleStateChanged);
        }
        if (_leaderboardManager != null)
        {
            _leaderboardManager.AuthenticationResult -= _HandleAuthenticationResult;
        }
        base._Cleanup();
    }

    public override void SetData(DataItem item)
    {
        // Every data assignment triggers a fresh load, which replaces any rows already shown.
        _menuItem = item;
        _LoadScores();
    }

    #endregion

    #region Private

    private void _ClearContents()
    {
        // Each existing child is deactivated before Destroy, so the old spinner or rows vanish
        // this frame even though Destroy is deferred to the end of the frame.
        GameObject[] childGOs = WBTools.GetChildGameObjects(gameObject);
        if (childGOs != null && childGOs.Length > 0)
        {
            foreach (GameObject childGO in childGOs)
            {
                childGO.SetActive(false);
                Destroy(childGO);
            }
        }
    }

    private void _ShowLoader()
    {
        _ClearContents();

        GameObject go = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName("LeaderboardSpinner"));
        // The spinner is placed at y = 45 and z = -1, in local units of this renderer.
        go.transform.localPosition = new Vector3(0f, 45f, -1f);

        _RemoveUIPanels(gameObject);
        // The enclosing table is told to re-lay out, because this cell's contents and size
        // changed.
        _RepositionTable();
    }

    /// <summary>
    /// Builds 6 entries: one per opponent, with ids "0" to "4", and the local player with id "-1".
    /// Six is below _MAX_SCORE_COUNT, so _HandleScoresLoaded always lists all six in sorted order.
    /// </summary>
    private void _ShowLocalLeaderboard()
    {
        // Create fake leaderboard
        int enemies = _ENEMY_NAMES.Length;
        ScoreData[] scores = new ScoreData[enemies + 1];
        for (int i = 0; i < enemies; i++)
        {
            ScoreData score = new ScoreData();
            score.userId = i.ToString();
            score.score = _ENEMY_SCORES[i];
            score.formattedScore = score.score.ToString();
            score.userName = Singleton<LanguageManager>.Instance.GetById(_ENEMY_NAMES[i]);
            scores[i] = score;
        }

        ScoreData myScore = new ScoreData();
        // "-1" is the same default id _HandleScoresLoaded uses when the leaderboard has no current
        // user, so in that case this row is highlighted as the player's.
        myScore.userId = "-1";
        // The stored best score is a float var keyed by world id plus "Score_MaxOverall", and
        // Convert.ToInt32 rounds it to the nearest integer.
        myScore.score = Convert.ToInt32(Singleton<VarManager>.Instance.GetVar<float>(leaderboardItem.worldId + "Score_MaxOverall"));
        myScore.formattedScore = myScore.score.ToString();
        myScore.userName = Singleton<VarManager>.Instance.GetVar<string>("NICKNAME");
        scores[enemies] = myScore;

        _HandleScoresLoaded(scores);
    }

    private void _LoadScores()
    {
        if (_leaderboardManager != null)
        {
            if (_leaderboardManager.authenticationFailed || _leaderboardManager.serviceUnavailable)
            {
                _ShowLocalLeaderboard();
            }
            else
            {
                _ShowLoader();
                // The request is asynchronous. _HandleScoresLoaded replaces the spinner when
                // scores arrive, possibly after this object has been destroyed.
                Singleton<LeaderboardManager>.Instance.LoadScores(leaderboardItem.leaderboardId, _HandleScoresLoaded, UserScope.FriendsOnly, TimeScope.AllTime);
            }
        }
        else
        {
            _ShowLocalLeaderboard();
        }
    }

    private void _RepositionTable()
    {
        // Looks for a UIRelativeTable on the parents, passing false as WBTools' second argument.
        // With no table nothing is re-laid out.
        UIRelativeTable table = WBTools.FindComponentInParent<UIRelativeTable>(gameObject, false);
        if (table != null)
        {
            table.repositionNow = true;
        }
    }

    private void _HandleAuthenticationResult(bool success)
    {
        if (success)
        {
            if (_leaderboardManager != null)
            {
                // Unsubscribed after the first success, so later authentication results no longer
                // trigger reloads. A failure keeps the subscription and shows the local board.
                _leaderboardManager.AuthenticationResult -= _HandleAuthenticationResult;
            }
            _LoadScores();
        }
        else
        {
            _ShowLocalLeaderboard();
        }
    }

    private void _HandleStateChanged(BaseEvent evt)
    {
        StateEvent ev = (StateEvent)evt;
        if (ev.stateName == "MAIN")
        {
            _LoadScores();
        }
    }

    private void _HandleScorePosted(BaseEvent evt)
    {
        _LoadScores();
    }

    private void _HandleScoresLoaded(ScoreData[] scores)
    {
        // A destroyed UnityEngine.Object compares equal to null, so a callback that arrives after
        // the renderer was destroyed returns here.
        if (this == null)
        {
            return;
        }

        _ClearContents();

        _scores = new List<ScoreData>(scores);
        // Negating CompareTo sorts in descending order, so index 0 holds the highest score and its
        // rank is i + 1.
        _scores.Sort(delegate(ScoreData s1, ScoreData s2)
        {
            return -s1.score.CompareTo(s2.score);
        });

        while (_scores.Count < _MIN_SCORE_COUNT)
        {
            ScoreData score = new ScoreData();
            // Placeholder rows have an empty user id, so they never match the current user, whose
            // id falls back to "-1".
            score.userId = "";
            score.score = 0;
            score.formattedScore = "0";
            score.userName = ". . .";
            _scores.Add(score);
        }

        // For example, 4 scores give maxScores 4, and 12 scores give 7.
        int maxScores = Mathf.Min(_MAX_SCORE_COUNT, _scores.Count);
        bool currentUserInTopScores = false;
        int currentUserIndex = -1;

        string currentUserId = "-1";
        if (Singleton<LeaderboardManager>.Instance.currentUser != null)
        {
            currentUserId = Singleton<LeaderboardManager>.Instance.currentUser.id;
        }

        // The first pass finds the user's index anywhere in the list, or leaves -1. The second
        // pass only checks the first maxScores rows.
        for (int i = 0; i < _scores.Count; i++)
        {
            ScoreData playerScore = _scores[i];
            if (playerScore.userId == currentUserId)
            {
                currentUserIndex = i;
                break;
            }
        }

        for (int i = 0; i < maxScores; i++)
        {
            ScoreData playerScore = _scores[i];
            if (playerScore.userId == currentUserId)
            {
                currentUserInTopScores = true;
                break;
            }
        }

        GameObject itemGO;
        int idx = 1;

        // A plain top list is used when the user is already within it, is absent, or the list has
        // fewer than 7 entries. Only then can every row fit without a gap.
        if (currentUserInTopScores || currentUserIndex == -1 || _scores.Count < _MAX_SCORE_COUNT)
        {
            for (int i = 0; i < maxScores; i++)
            {
                ScoreData playerScore = _scores[i];

                itemGO = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName("LeaderboardItem"));
                itemGO.transform.localPosition = new Vector3(0f, -i * 45, 0f);
                // idx starts at 1 and increases by one per row, so the last argument is false,
                // true, false and so on, alternating down the list.
                itemGO.GetComponent<LeaderboardItemRenderer>().Init(playerScore, i + 1, playerScore.userId == currentUserId, (idx++ % 2 == 0));
            }
        }
        else
        {
            int currentYOffset = 0;

            // add the first three scores
            for (int i = 0; i < 3; i++)
            {
                ScoreData playerScore = _scores[i];

                itemGO = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName("LeaderboardItem"));
                itemGO.transform.localPosition = new Vector3(0f, -currentYOffset++ * 45, 0f);
                itemGO.GetComponent<LeaderboardItemRenderer>().Init(playerScore, i + 1, playerScore.userId == currentUserId, (idx++ % 2 == 0));
            }

            // add an empty score to represent the separator
            itemGO = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName("LeaderboardItem"));
            itemGO.transform.localPosition = new Vector3(0f, -currentYOffset++ * 45, 0f);
            // A null score with rank 0 is the separator row between the top block and the user's
            // window.
            itemGO.GetComponent<LeaderboardItemRenderer>().Init(null, 0, false, (idx++ % 2 == 0));

            // add three scores window including the user
            int startIndex;
            int endIndex;
            // The window is normally user-1 to user+1. When the user is last it shifts up to the
            // last three rows, so it never reads past the end of the list. For example, with 12
            // scores and the user at 11, rows 9 to 11 are drawn (ranks 10 to 12). With the user at
            // 8, rows 7 to 9 are drawn.
            if (currentUserIndex == (_scores.Count - 1))
            {
                startIndex = currentUserIndex - 2;
                endIndex = currentUserIndex;
            }
            else
            {
                startIndex = currentUserIndex - 1;
                endIndex = currentUserIndex + 1;
            }

            for (int i = startIndex; i <= endIndex; i++)
            {
                ScoreData playerScore = _scores[i];

                itemGO = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName("LeaderboardItem"));
                itemGO.transform.localPosition = new Vector3(0f, -currentYOffset++ * 45, 0f);
                itemGO.GetComponent<LeaderboardItemRenderer>().Init(playerScore, i + 1, playerScore.userId == currentUserId, (idx++ % 2 == 0));
            }
        }

        // New rows take this renderer's layer, so the UI camera that draws this cell also draws
        // them.
        WBTools.SetLayerRecursively(gameObject, gameObject.layer);
        _RemoveUIPanels(gameObject);
        _RepositionTable();
    }

    private WorldLeaderboardItem leaderboardItem
    {
        get { return _menuItem as WorldLeaderboardItem; }
    }

    #endregion
}
