/*
 * Fills an energy pipe sprite from a progress fraction, lights level stars, and runs a one-off
 * tutorial around the star button. UpdateProgress turns the fraction into a sprite height and
 * passes the level to the EnergyStarLevel child found in Start. EnableEnergyTutorial puts the
 * button in tutorial mode, spawns a pointing hand under it and registers three listeners. The
 * end-game handler, reached from END_GAME or from entering the reward stage, clears the tutorial
 * flag and destroys the hand.
 */
using UnityEngine;

public class EnergyProgressController : MonoBehaviour {
	/// <summary>
	/// Full pipe height, equal to Lv3Height; the 2-unit base is added on top of every computed
	/// height.
	/// </summary>
	private const float _maxSize = 338f;
	private const int _baseLiquid = 2;

	// The height (in GUI units) for each level bar.
	private const int Lv1Height = 92;
	private const int Lv2Height = 209;
	private const int Lv3Height = 338;

	public EnergyProgressButton starButton;
	UISprite _liquidSprite;
	EnergyStarLevel _energyStarLevel;

	// Used for the tutorial
	TutorialHandAnimator _handAnim;

	void Start () {
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleStartGame));
		_liquidSprite = WBTools.FindChildByName(gameObject, "EnergyPipe/EnergyLiquid").GetComponent<UISprite>();
		_energyStarLevel = WBTools.FindChildByName(gameObject, "EnergyStarLevel").GetComponent<EnergyStarLevel>();

		_liquidSprite.height = _baseLiquid;
	}

	void OnDestroy()
	{
		if (Singleton<EventManager>.exists) Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleStartGame));
	}

	public void UpdateProgress( float percent, STAGE_LEVEL currentLv )
	{
		if (percent < 0f) 
		{
			percent = 0f;
		}else if (percent > 1f){
			percent = 1f;
		}

		// Example: percent 0.5 gives RoundToInt(169) + 2 = 171; percent 1 gives 340, which the
		// check below caps to 338.
		_liquidSprite.height = Mathf.RoundToInt(_maxSize*percent) + _baseLiquid;

		if (_maxSize < _liquidSprite.height)
		{
            _liquidSprite.height = Lv3Height;
		}

		_energyStarLevel.UpdateLevel( currentLv );

        // Set the height of _liquidSprite depending on current level, not on the actual progress amount.
		if (!Singleton<RewardStage>.Instance.terminating && Singleton<RewardStage>.Instance.stageLevel == STAGE_LEVEL.LV1 && _liquidSprite.height < Lv1Height)
        {
            // The floor comes from RewardStage.stageLevel rather than the currentLv argument, and
            // is skipped while the stage is terminating. For example, percent 0.1 gives 34 + 2 =
            // 36, which rises to 92 at LV1.
            _liquidSprite.height = Lv1Height;
        }
        else if (!Singleton<RewardStage>.Instance.terminating && Singleton<RewardStage>.Instance.stageLevel == STAGE_LEVEL.LV2 && _liquidSprite.height < Lv2Height)
        {
            _liquidSprite.height = Lv2Height;
        }
        else if (!Singleton<RewardStage>.Instance.terminating && Singleton<RewardStage>.Instance.stageLevel == STAGE_LEVEL.LV3 && _liquidSprite.height < Lv3Height)
		{
			_liquidSprite.height = Lv3Height;
		}
	}

    private void _HandleStartGame(BaseEvent evt)
    {
		// Task games keep their current active state; other game types show the meter only when
		// the TUTORIAL_MISSIONS variable is true.
		if (Singleton<GameManager>.Instance.gameType != GameType.TASK) gameObject.SetActive(Singleton<VarManager>.Instance.GetVar<bool>("TUTORIAL_MISSIONS"));
    }

	private void _HandleEndGame(BaseEvent evt)
	{
		starButton.isTutorial = false;

        if (Singleton<EventManager>.exists) Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, new DelegateEventHandler(_HandleEndGame));

		if (_handAnim != null)
		{
			Destroy(_handAnim.gameObject);
		}
	}

	private void _HandleBrickSpawned(BaseEvent evt)
	{
        if (Singleton<EventManager>.exists) Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, new DelegateEventHandler(_HandleBrickSpawned));
		// Runs once, since it unsubscribes itself first. It then marks the newly spawned brick as
		// floating, which the star button accepts only in tutorial mode.
		Singleton<BrickManager>.Instance.currentBrick.floating = true;
	}

	private void _HandleStageEnter(BaseEvent evt)
	{
        if (Singleton<EventManager>.exists) Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ENTER, new DelegateEventHandler(_HandleStageEnter));
		// Entering the reward stage ends the tutorial the same way the end of the game does.
		_HandleEndGame(null);
	}

	public void EnableEnergyTutorial()
	{
		starButton.isTutorial = true;
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, new DelegateEventHandler(_HandleEndGame));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, new DelegateEventHandler(_HandleBrickSpawned));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, new DelegateEventHandler(_HandleStageEnter));

		_handAnim = Singleton<ResourceManager>.Instance.InstantiateByName("TUTORIAL_HAND", Vector3.zero, starButton.gameObject).GetComponent<TutorialHandAnimator>();
		// The hand is parented to the star button and offset 70 units on both axes in the negative
		// direction.
		_handAnim.transform.localPosition = new Vector3(-70f, -70f);
		_handAnim.SetLeftTop();
		_handAnim.Play();
	}
}
