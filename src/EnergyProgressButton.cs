/*
 * Drives the button that enters the reward stage. Every frame it enables the button only when all
 * of these hold: a current brick exists, that brick is not floating (ignored in tutorial mode),
 * and the reward stage is neither active nor raising energy. The optional red energy sprite and
 * its animation run only when the stage can be entered and the button is enabled.
 */
using UnityEngine;

public class EnergyProgressButton : MonoBehaviour 
{
	private const float _SCALING_DECREASE_FACTOR = 0.3f;
	public UISprite energyRed;
	public bool isTutorial;

	void Start () 
	{
		// Tutorial mode starts off; EnergyProgressController switches it on so the button works
		// while a brick floats.
		isTutorial = false;
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleEnable));
	}

	void OnDestroy()
	{
		if (Singleton<EventManager>.exists) Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleEnable));
	}

	// Handler for when the game starts
	private void _HandleEnable (BaseEvent evt) 
	{
		_SetEnable(true);
	}

	private void _SetEnable (bool enable) 
	{
		gameObject.GetComponent<UIButton>().isEnabled = enable;
	}
	
	void Update()
	{
		if (Singleton<BrickManager>.Instance.currentBrick == null ||
            (Singleton<BrickManager>.Instance.currentBrick.floating && !isTutorial) || Singleton<RewardStage>.Instance.inStage || Singleton<RewardStage>.Instance.raiseEnergy)
		{
			_SetEnable(false);
		}
		else
		{
			_SetEnable(true);
		}

		if (energyRed != null)
		{
			if (Singleton<RewardStage>.Instance.canEnterStage && gameObject.GetComponent<UIButton>().isEnabled)
			{
				energyRed.GetComponent<UISpriteAnimationEx>().enabled = true;
				energyRed.enabled = true;
			}
			else
			{
				energyRed.enabled = false;
				energyRed.GetComponent<UISpriteAnimationEx>().enabled = false;
			}
		}
	}

	private void OnClick()
    {
		Singleton<RewardStage>.Instance.EnterRewardStage();
	}
}
