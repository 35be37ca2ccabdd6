/*
 * Plays the termination sequence. Enable listens for popups and allows rotation. Outside the
 * reward stage it also blocks enemies, pauses spawning and slides in two messages from the top
 * corners. 1.5 seconds later it resumes spawning, starts the reward stage for termination and adds
 * the dying effects: corner panels, two bubbles whose transparency follows reward-stage energy,
 * and a wobble on up to six HeartEmpty hearts. Disable resumes spawning, removes the effects,
 * destroys the messages and cancels every pending Invoke.
 */
using UnityEngine;
using System.Collections;

public class TerminatingStateController : BaseStateController
{
    /// <summary>
    /// Corner containers, found by name on first use, to which the dying effects are parented.
    /// </summary>
    GameObject _topRightContent;
    GameObject _topLeftContent;
    GameObject _dyingLeftEffect;
    GameObject _dyingRightEffect;
    GameObject _dyingBubbleLeft;
    GameObject _dyingBubbleRight;
    GameObject _message1, _message2;
    /// <summary>
    /// One random phase shared by every heart wobble. It is re-drawn for each heart found, so the
    /// last draw is the one in effect.
    /// </summary>
    float _timeOffset;

    public override void Enable(string prevStateName, object data = null)
    {
        Singleton<EventManager>.Instance.AddEventListener(PopupEvent.OPEN, _HandlePopupOpen);
        Singleton<EventManager>.Instance.AddEventListener(PopupEvent.CLOSED, _HandlePopupClosed);
        Singleton<VarManager>.Instance.SetVar<int>("RotationAllowed", 1);

        // In the reward stage only the listeners and rotation are set up; no messages, effects or
        // spawn pause happen.
        if (Singleton<RewardStage>.Instance.inStage)
        {
            return;
        }

        Singleton<EnemyManager>.Instance.BlockEnermy();

        Singleton<BrickManager>.Instance.PauseSpawn();
        _PlayAnime();
    }

    public override void Disable(string prevStateName)
    {
        // Resumes spawning even when Enable returned early and never paused it.
        Singleton<BrickManager>.Instance.ResumeSpawn();

        _RemoveDyingEffect();

        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.OPEN, _HandlePopupOpen);
            Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, _HandlePopupClosed);
        }

        if (_message1 != null)
        {
            Object.Destroy(_message1);
            _message1 = null;
        }

        if (_message2 != null)
        {
            Object.Destroy(_message2);
            _message2 = null;
        }

        // Cancels all Invokes on this component, so a pending _StartSkill does not add effects
        // after the state is left.
        this.CancelInvoke();
    }

    /*
     * Event handlers
     */

    private void _HandleStage(BaseEvent evt)
    {
        _RemoveDyingEffect();
    }

    /*
     * Private methods
     */

    private void _PlayAnime()
    {
        _ShowMessage();
        Invoke("_StartSkill", 1.5f);
    }

    private void _AddDyingEffect()
    {
        if (_topRightContent == null)
        {
            _topRightContent = GameObject.Find("TopRightContent");
        }

        if (_topLeftContent == null)
        {
            _topLeftContent = GameObject.Find("TopLeftContent");
        }

        // Each effect is parented to a corner container with unit scale, so its position is local
        // to that container.
        _dyingLeftEffect = Singleton<ResourceManager>.Instance.InstantiateByName("DYING_LEFT_EFFECT");
        _dyingLeftEffect.transform.parent = _topLeftContent.transform;
        _dyingLeftEffect.transform.localScale = new Vector3(1, 1, 1);
        _dyingLeftEffect.transform.localPosition = new Vector3(0, 0, 1);

        _dyingRightEffect = Singleton<ResourceManager>.Instance.InstantiateByName("DYING_RIGHT_EFFECT");
        _dyingRightEffect.transform.parent = _topRightContent.transform;
        _dyingRightEffect.transform.localScale = new Vector3(1, 1, 1);
        _dyingRightEffect.transform.localPosition = new Vector3(-100, 0, 1);

        _dyingBubbleLeft = Singleton<ResourceManager>.Instance.InstantiateByName("DYING_BUBBLE_LEFT");
        _dyingBubbleLeft.transform.parent = _topLeftContent.transform;
        _dyingBubbleLeft.transform.localScale = new Vector3(1, 1, 1);
        _dyingBubbleLeft.transform.localPosition = new Vector3(31, -604, 1);
        // The tween runs from 1 to 0 over 3000 seconds and serves only as a per-frame driver.
        // OnUpdateBubbleLeft ignores the tweened value and sets alpha from energy instead.
        iTween.ValueTo(_dyingBubbleLeft, iTween.Hash("from", 1, "to", 0, "time", 3000d,
            "onupdate", "OnUpdateBubbleLeft", "onupdatetarget", gameObject));

        _dyingBubbleRight = Singleton<ResourceManager>.Instance.InstantiateByName("DYING_BUBBLE_RIGHT");
        _dyingBubbleRight.transform.parent = _topRightContent.transform;
        _dyingBubbleRight.transform.localScale = new Vector3(1, 1, 1);
        _dyingBubbleRight.transform.localPosition = new Vector3(-31, -604, 1);
        iTween.ValueTo(_dyingBubbleRight, iTween.Hash("from", 1, "to", 0, "time", 3000d,
            "onupdate", "OnUpdateBubbleRight", "onupdatetarget", gameObject));


        // Hearts are looked up as HeartEmpty01 to HeartEmpty06, and missing ones are skipped.
        for (int i = 1; i <= 6; i++)
        {
            GameObject heart = GameObject.Find("HeartEmpty0" + i);
            if (heart == null)
            {
                continue;
            }
            Hashtable args = new Hashtable();
            args.Add("time", 1.0f);
            args.Add("from", 0f);
            args.Add("to", 1f);
            args.Add("looptype", "loop");
            _timeOffset = Random.Range(0f, 2f);
            args.Add("onupdate", "_forgedHeartRotateUpdate");
            args.Add("onupdateparams", heart);
            args.Add("onupdatetarget", gameObject);
            args.Add("oncomplete", "_HeartRotateComplete");
            args.Add("oncompletetarget", gameObject);
            args.Add("oncompleteparams", heart);
            // Stops any running tween on the heart so that this one-second loop alone drives it.
            // The loop keeps calling _forgedHeartRotateUpdate with the heart as its parameter.
            iTween.Stop(heart);
            iTween.MoveTo(heart, args);
        }
    }

    private void _forgedHeartRotateUpdate(Object obj)
    {
        // The sine term maps to 0..1, so curve spans -4..4 and the z rotation spans -10..10
        // degrees. Because the argument is (8t + offset) * 2, the wobble runs at 16 radians per
        // second.
        float curve = 8 * ((Mathf.Sin((8 * Time.time + _timeOffset) * 2) + 1) * 0.5f) - 4;
        GameObject heart = (GameObject)obj;
        if (heart != null)
        {
            heart.transform.localRotation = Quaternion.Euler(0f, 0f, 2.5f * curve);
        }
    }

    /// <summary>
    /// Resets the heart to zero rotation when its tween completes.
    /// </summary>
    private void _HeartRotateComplete(Object obj)
    {
        GameObject heart = (GameObject)obj;
        if (heart != null)
        {
            heart.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
    }

    void OnUpdateBubbleLeft(float value)
    {
        // Alpha falls as energy rises. With energy 30 and rewardStageEnergyLv3 100, tmp is 0.7 and
        // alpha 0.105; energy at or above the level-3 value clamps tmp to 0, hiding the bubble.
        UISprite sprite = _dyingBubbleLeft.GetComponent<UISprite>();
        float currentEnergy = Singleton<VarManager>.Instance.GetVar<float>("ENERGY_FOR_REWARD_STAGE");
        float tmp = 1.0f - currentEnergy / Singleton<SettingsManager>.Instance.rewardStageEnergyLv3;
        if (tmp < 0)
        {
            tmp = 0;
        }
        float originAlpha = 0.15f;
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, tmp * originAlpha);
    }

    void OnUpdateBubbleRight(float value)
    {
        // Same alpha rule as OnUpdateBubbleLeft, applied to the right bubble.
        UISprite sprite = _dyingBubbleRight.GetComponent<UISprite>();
        float currentEnergy = Singleton<VarManager>.Instance.GetVar<float>("ENERGY_FOR_REWARD_STAGE");
        float tmp = 1.0f - currentEnergy / Singleton<SettingsManager>.Instance.rewardStageEnergyLv3;
        if (tmp < 0)
        {
            tmp = 0;
        }
        float originAlpha = 0.15f;
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, tmp * originAlpha);
    }

    private void _RemoveDyingEffect()
    {
        // Each field is cleared after Destroy, and the bubble tweens are stopped only while a
        // bubble still exists.
        Object.Destroy(_dyingLeftEffect);
        _dyingLeftEffect = null;
        Object.Destroy(_dyingRightEffect);
        _dyingRightEffect = null;


        if (_dyingBubbleLeft != null)
        {
            iTween.Stop(_dyingBubbleLeft);
        }
        Object.Destroy(_dyingBubbleLeft);
        _dyingBubbleLeft = null;

        if (_dyingBubbleRight != null)
        {
            iTween.Stop(_dyingBubbleRight);
        }
        Object.Destroy(_dyingBubbleRight);
        _dyingBubbleRight = null;


        for (int i = 1; i <= 6; i++)
        {
            GameObject heart = GameObject.Find("HeartEmpty0" + i);
            // Every heart found has its tween stopped and its rotation reset. In PLACE_ROOF the
            // heart is also moved almost instantly to local x = 84 - 60i, y 90: for example 24 for
            // HeartEmpty01 and -276 for HeartEmpty06.
            string curState = Singleton<StateManager>.Instance.state;

            if (heart != null) {
                iTween.Stop(heart);
                heart.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            }

            if (curState == "PLACE_ROOF")
            {
                Hashtable args = new Hashtable();
                args.Add("time", 0.01f);
                args.Add("islocal", true);
                args.Add("y", 90);
                args.Add("x", (60 - 60*i)+(24));
                args.Add("easetype", "easeInOutBack");
                if (heart != null) {
                    iTween.MoveTo(heart, args);
                }
            }
        }
    }

    private void _StartSkill()
    {
        // Runs 1.5 seconds after Enable, once the messages have started moving in.
        Singleton<BrickManager>.Instance.ResumeSpawn();
        Singleton<RewardStage>.Instance.StartRewardStageForTermination();
        _AddDyingEffect();
    }

    private void _PlayManaAnime()
    {
        int currMana = Singleton<VarManager>.Instance.GetVar<int>("Mana");
        float delay = 0f;
        GameObject objMana = GameObject.Find("ManaMeter");
        if (objMana != null)
        {
            for (int i = 1; i <= currMana; i++)
            {
                GameObject effect = Singleton<ResourceManager>.Instance.InstantiateByName("MagicToEnergy",
                    new Vector3(0, 0, 0), objMana);
                effect.transform.localPosition = new Vector3(-40, 0f, 0f);
                effect.transform.localScale = new Vector3(1f, 1f, 1f);

                Vector3 des = GameObject.Find("EnergyStarButton").transform.position;
                Camera topCam = GameObject.Find("TopGUICamera").GetComponent<Camera>();
                Camera guiCam = GameObject.Find("GuiCamera").GetComponent<Camera>();
                des = topCam.WorldToScreenPoint(des);
                des = guiCam.ScreenToWorldPoint(des);

                Hashtable args = new Hashtable();
                args.Add("time", 1f);
                args.Add("delay", delay);
                args.Add("x", des.x);
                args.Add("y", des.y);
                args.Add("easeType", iTween.EaseType.easeOutExpo);
                args.Add("oncompletetarget", effect);
                args.Add("oncomplete", "OnAnimeFinished");
                iTween.MoveTo(effect, args);

                delay += 0.2f;
            }
        }
    }

    private void _HandlePopupOpen(BaseEvent evt)
    {
        // Any popup pauses the game and hides the pause button.
        Singleton<GameManager>.Instance.paused = true;
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.HIDE_PAUSE_BUTTON));
    }

    private void _HandlePopupClosed(BaseEvent evt)
    {
        // The pause button returns only when no popup remains open, so closing one of two stacked
        // popups keeps it hidden.
        if (Singleton<PopupManager>.Instance.openPopupCount <= 0)
        {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.SHOW_PAUSE_BUTTON));
        }
    }

    private void _ShowMessage()
    {
        GameObject parentObj = Singleton<SceneManager>.Instance.GetObject("TopLeft");
        GameObject obj = Singleton<ResourceManager>.Instance.InstantiateByName("GUI_DRIFTING_MESSAGE",
                                                                               Vector3.zero, parentObj);
		DriftingMessage2 message = obj.GetComponent<DriftingMessage2>();
        // Kept so that Disable can destroy the message if it still exists.
        _message1 = message.gameObject;

		// The left message starts at x -150, moves in to 300 and moves out to 900, all at y -500.
		// _ShowMessage2 mirrors this from the right at y -550, and both start moving in with the
		// same 0.3 argument.
		message.gameObject.transform.localPosition = new Vector3(-150, -500);
        message.CreateMessageSprite("TerminatingMessageLeft", 268, 62);
        message.moveInPosition = new Vector3(300, -500);
        message.moveOutPosition = new Vector3(900, -500);
        message.completeTime = 1f;
        message.StartMoveIn(0.3f);

        _ShowMessage2();
    }

    private void _ShowMessage2()
    {
        GameObject parentObj = Singleton<SceneManager>.Instance.GetObject("TopRight");
		GameObject obj = Singleton<ResourceManager>.Instance.InstantiateByName("GUI_DRIFTING_MESSAGE", 
		                                                                       Vector3.zero, parentObj);
		DriftingMessage2 message = obj.GetComponent<DriftingMessage2>();
        _message2 = message.gameObject;

        message.gameObject.transform.localPosition = new Vector3(150, -550);
        message.CreateMessageSprite("TerminatingMessageRight", 250, 62);
        message.moveInPosition = new Vector3(-300, -550);
        message.moveOutPosition = new Vector3(-900, -550);
        message.completeTime = 1f;
        message.StartMoveIn(0.3f);
    }
}
