/*
 * Slides power-up buttons in at the start of a run and out again on certain in-game events. Start
 * collects the Props components under the scene object "ItemButtons". The first change to "GAME"
 * in a run, outside task games and only at tower level 0, shows every prop that reports a positive
 * count, stacked downward. START_GAME clears the lock, so props can be shown once per run. The
 * tutorial path skips those checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropsManager : Singleton<PropsManager>
{
    #region MonoBehaviour

    private void Start()
    {
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleStartGame);
        Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, _HandleStateChanged);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.ROOF_SPAWNED, _HandleEventHideProps);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, _HandleEventHideProps);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, _HandleEventHideProps);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, _HandleEventHideProps);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.TERMINATION_STAGE_ENTER, _HandleEventHideProps);

        _propContainerObj = Singleton<SceneManager>.Instance.GetObject("ItemButtons");
        // _props is filled once here, and its order sets each button's index and its stacking
        // position.
        _propContainerObj.transform.GetComponentsInChildren<Props>(_props);
    }

    private void _InitProps()
    {
        // The visible-index list is rebuilt on each show. _HideProps works from the last list
        // built.
        _listShowItemIndex.Clear();
    }


    private void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleStartGame);
            Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, _HandleStateChanged);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEventHideProps);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.ROOF_SPAWNED, _HandleEventHideProps);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandleEventHideProps);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ENTER, _HandleEventHideProps);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.TERMINATION_STAGE_ENTER, _HandleEventHideProps);
        }
    }

    #endregion

    #region Private

    private void _HandleStartGame(BaseEvent evt)
    {
        _locked = false;
    }

    public void ShowPropsForTutorial()
    {
        _ShowProps();
    }

    private void _HandleStateChanged(BaseEvent evt)
    {
        // _locked stops a second show within the same run, and task games never show props this
        // way.
        if (_locked || Singleton<GameManager>.Instance.gameType == GameType.TASK)
            return;

        string stateName = (evt as StateEvent).stateName;
        // Only entering "GAME" at TowerLevel 0 or below shows props. Entering a higher level
        // returns before the lock is set.
        if (stateName != "GAME" || Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") > 0)
            return;

        _locked = true;

        _ShowProps();
    }

    private void _ShowProps()
    {
        _InitProps();

        for (int i = 0; i < _props.Count; i++)
        {
            _props[i].transform.localPosition = Vector3.zero;
            // UpdateTime's return value is treated as a count, and a prop is listed only when it
            // is above zero.
            int count = _props[i].UpdateTime();
            if (count > 0)
            {
                _listShowItemIndex.Add(i);
            }
        }

        for (int i = 0; i < _listShowItemIndex.Count; i++)
        {
            // Visible props are stacked from y = 0 down in steps of 100. For example, if only
            // props 0 and 2 have counts, prop 0 sits at 0 and prop 2 at -100, leaving no gap for
            // prop 1.
            NETools.SetTranPosY(_props[_listShowItemIndex[i]].transform, _BUTTON_SPACE * i);
            _props[_listShowItemIndex[i]].MoveIn();
        }
    }

    private void _HideProps()
    {
        for (int i = 0; i < _listShowItemIndex.Count; i++)
        {
            // Each button is reset to the same slot it was shown in before it moves out. Props
            // that were never shown are left alone.
            NETools.SetTranPosY(_props[_listShowItemIndex[i]].transform, _BUTTON_SPACE * i);
            _props[_listShowItemIndex[i]].MoveOut();
        }
    }

    private void _HandleEventHideProps(BaseEvent evt)
    {
        // Several game events (roof spawned, end game, checkpoint, reward and termination stages)
        // all route here.
        _HideProps();
    }

    #endregion

    private const float _BUTTON_SPACE = -100f;

    private bool _locked = false;
    private GameObject _propContainerObj = null;
    private List<Props> _props = new List<Props>();
    private List<int> _listShowItemIndex = new List<int>();
}
