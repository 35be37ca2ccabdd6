/*
 * Shows a looping column of water sprites during the reward stage. Start builds the column once
 * under containerObj and hides it. REWARD_STAGE_ANIM_START shows the container and loops a tween
 * of its local y. END_GAME and REWARD_STAGE_LAST_BRICK stop the tween and hide it, and START_GAME
 * resets it. UpdateClip narrows every sprite to a centred horizontal band. Update keeps the
 * container's visibility in step with this object's renderer during the stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaterFullAnimation : MonoBehaviour
{
    public GameObject containerObj;
    public string resourceName = string.Empty;
    public float speed = 0.05f;
    public float startPosY;
    public float moveToPosY;
    public float length;
    public int size;

    private List<GameObject> _itemList = new List<GameObject>();
    private bool _enterStage;

    private const float _thresholdx = 0.015f;
    private const float _thresholdy = 0.03f;

    private void Update()
    {
        if (_enterStage)
        {
            // While the stage runs, hiding this object's renderer also hides the water; once
            // _EndAnimation clears the flag the container stays hidden regardless.
            containerObj.SetActive(renderer.enabled);
        }
    }

    private void Start()
    {
        _InitAnimation();

        GameObject parentObj = null;
        if (containerObj != null)
        {
            parentObj = containerObj;
        }

        Vector3 initPos = new Vector3(0, startPosY, 10f);

        // Items stack upward 2 units apart: with startPosY 0 and size 3 they sit at y 0, 2 and 4,
        // all at z 10.
        for (int i = 0; i < size; i++)
        {
            GameObject newItem = Singleton<ResourceManager>.Instance.InstantiateByName(resourceName, initPos, parentObj);
            newItem.transform.localPosition = initPos;
            _itemList.Add(newItem);
            initPos.y += 2;
        }

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ANIM_START,_HandleRewardStageAnimStart);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_LAST_BRICK,_HandleRewardStageLastBrick);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleStartGame);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, _HandleEndGame);
    }

    private void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ANIM_START, _HandleRewardStageAnimStart);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_LAST_BRICK, _HandleRewardStageLastBrick);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleStartGame);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEndGame);
        }
    }

    private void _EndAnimation()
    {
        // Stopping the tween before hiding means no tween runs while hidden; _Play starts a fresh
        // one.
        iTween.Stop(containerObj);
        _enterStage = false;
        containerObj.SetActive(false);
    }

    private void _InitAnimation()
    {
        _enterStage = false;
        containerObj.transform.localPosition = Vector3.zero;
        containerObj.SetActive(false);
    }

    private void _HandleEndGame(BaseEvent evt)
    {
        _EndAnimation();
    }

    private void _HandleStartGame(BaseEvent evt)
    {
        _InitAnimation();
    }

    private void _HandleRewardStageAnimStart(BaseEvent evt)
    {
        _enterStage = true;
        _Play();
    }

    private void _HandleRewardStageLastBrick(BaseEvent evt)
    {
        _EndAnimation();
    }

	public void UpdateClip(float x,float y)
    {
        // Nothing is clipped while the container is hidden, and calls made then are dropped rather
        // than applied later.
        if (!containerObj.activeSelf)
            return;

        foreach (GameObject item in _itemList)
        {
            tk2dClippedSprite sprite = item.GetComponent<tk2dClippedSprite>();
            // The band is centred, with its left edge at (8 - x)/16 + 0.015 and a width of x/8 -
            // 0.03. For x = 4 this gives Rect(0.265, 0, 0.47, 1); for x = 8 it gives Rect(0.015,
            // 0, 0.97, 1).
            float offsetValue = (8 - x) / 8;
            sprite.ClipRect = new Rect(offsetValue - offsetValue / 2 + _thresholdx, 0, x / 8 - _thresholdy, 1);
        }
    }

    private void _Play()
    {
        containerObj.SetActive(true);
        // Resetting to local zero on each play makes every loop run from y 0 to moveToPosY in 0.8
        // s and then jump back.
        containerObj.transform.localPosition = Vector3.zero;

        Hashtable p = new Hashtable();
        p.Add("time", 0.8f);
        p.Add("delay", 0f);
        p.Add("islocal", true);
        p.Add("y", moveToPosY);
        p.Add("easetype", iTween.EaseType.linear);
        p.Add("looptype", iTween.LoopType.loop);

        iTween.MoveTo(containerObj, p);
    }
}
