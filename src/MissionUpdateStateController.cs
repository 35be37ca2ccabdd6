/*
 * Drives the mission-update screen for the selected world. On Enable it fetches the missions still
 * to finish and hooks the current list's mission renderers. It then waits for the curtain to open
 * (when coming from BASK) or for the list container's "Show" movement before starting. After a
 * one-second delay it finishes missions one at a time: it takes the first one and calls Finish on
 * the renderer with the same id, and each renderer event triggers the next. When the list is
 * empty, or the current world's final level is complete, it switches to MAIN.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionUpdateStateController : BaseStateController {

	private WorldItemListContainer _worldItemListContainer;
	private StateChangeMovement _listContainerMovementShow;
	private MissionRenderer[] _missionRenderers;
	private List<Mission> _missionsToFinish;

	protected override void _Init() {
		base._Init();
		_worldItemListContainer = Singleton<WorldSelectManager>.Instance.worldItemListContainer;
	}

	public override void Enable(string prevStateName, object data = null) {
		base.Enable(prevStateName, data);
		Singleton<AudioManager>.Instance.PlayMusic("MUSIC_MENU", 1f);

		// Working queue that _FinishMission consumes from the front, removing each mission as it
		// is finished.
		_missionsToFinish = Singleton<MissionManager>.Instance.GetMissionsToFinish(Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld"));

		_UpdateMissionRenderers();

		// Two start paths: after BASK, the curtain opening starts the sequence; otherwise the
		// container movement labelled Show does. If several movements carry that label, the last
		// one found is kept.
		if (prevStateName == "BASK") {
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_OPENED, _HandleCurtainOpened);
		} else {
			StateChangeMovement[] movements = _worldItemListContainer.GetComponents<StateChangeMovement>();
			foreach (StateChangeMovement sm in movements) {
				if (sm.label == "Show") {
					_listContainerMovementShow = sm;
				}
			}

			if (_listContainerMovementShow != null) {
				_listContainerMovementShow.movementComplete += _HandleListContainerShown;
			}
		}

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.LEVEL_UP_COMPLETED, _HandleWorldLevelUpComplete);
	}

	public override void Disable(string prevStateName) {
		// Stops a delayed _FinishMission, queued by _DoFinishMission, from running after the state
		// is left.
		CancelInvoke("_FinishMission");
		_CleanUpMissionRenderers();

		if (_listContainerMovementShow != null) {
			_listContainerMovementShow.movementComplete -= _HandleListContainerShown;
		}

		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_OPENED, _HandleCurtainOpened);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.LEVEL_UP_COMPLETED, _HandleWorldLevelUpComplete);
		}
	}

	/*
	 * Private methods
	 */

	private void _UpdateMissionRenderers() {
		// Unhooks the previous renderers first so that no renderer is subscribed twice.
		if (_missionRenderers != null) {
			_CleanUpMissionRenderers();
		}

		_missionRenderers = _worldItemListContainer.currentWorldItemList.missionRenderers;
		if (_missionRenderers != null) {
			for (int i = 0; i < _missionRenderers.Length; i++) {
				_missionRenderers[i].OnMissionAnimatedIn += _HandleAnimatedIn;
				_missionRenderers[i].OnNoNewMissionAvailable += _HandleAnimatedIn;
			}
		}
	}

	private void _CleanUpMissionRenderers() {
		if (_missionRenderers != null) {
			for (int i = 0; i < _missionRenderers.Length; i++) {
				_CleanUpMissionRenderer(_missionRenderers[i]);
			}
		}

		_missionRenderers = null;
	}

	private void _CleanUpMissionRenderer(MissionRenderer missionRenderer) {
		missionRenderer.OnMissionAnimatedIn -= _HandleAnimatedIn;
		missionRenderer.OnNoNewMissionAvailable -= _HandleAnimatedIn;
	}

	private void _FinishMission() {
		// Example: with missions A and B queued, the first call finishes A and a renderer event
		// calls back to finish B. The third call finds the list empty and goes to MAIN.
		if (_missionsToFinish.Count == 0) {
			Singleton<StateManager>.Instance.state = "MAIN";
		} else {
			Mission nextMission = _missionsToFinish[0];
			_missionsToFinish.Remove(nextMission);

			foreach (MissionRenderer missionRenderer in _missionRenderers) {
				if (missionRenderer.mission != null && missionRenderer.mission.id == nextMission.id) {
					missionRenderer.Finish(false);
				}
			}
		}
	}

	private void _DoFinishMission() {
		Invoke("_FinishMission", 1f);
	}

	/*
	 * Event handlers
	 */

	private void _HandleWorldLevelUpComplete(BaseEvent evt) {
		if (Singleton<WorldManager>.Instance.currentWorld.finalLevelCompleted) {
			Singleton<StateManager>.Instance.state = "MAIN";
		}
	}

	private void _HandleListContainerShown(StateChangeMovement stm) {
		_DoFinishMission();
	}

	private void _HandleCurtainOpened(BaseEvent evt) {
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_OPENED, _HandleCurtainOpened);
		_DoFinishMission();
	}

	private void _HandleAnimatedIn(MissionRenderer missionRenderer) {
		_FinishMission();
	}
}
