/*
 * Previews the next brick by showing one graphic from brickGraphics and setting its sprite from
 * the matching brickName entry. The index arrives through the NextBrick variable event and is
 * remembered. Entering a reward or termination stage can then redraw the same brick with a solid
 * suffix for the stage's brick type. The sun container is hidden whenever a brick is drawn outside
 * the stage and shown again when the stage animation starts.
 */
using UnityEngine;

public class NextBrickGraphic : MonoBehaviour
{   
    public GameObject nbSunContainer;
    public GameObject[] brickGraphics;
    public string[] brickName;
    public GameObject nextBricksContainer;

    private int _index;
    private const string spriteSuffix = "01_small";
    /// <summary>
    /// Indexed by RewardStage.rewardStageBrickType, so that value must stay below five.
    /// </summary>
    private readonly string[] solidSpriteSuffix = new string[5] {"_solid01", "_golden_01", "_emerald_01", string.Empty, "_ruby_01"};



    void Start ()
    {
        Singleton<EventManager>.Instance.AddEventListener("NextBrick", new DelegateEventHandler(HandleVarChanged));
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, new DelegateEventHandler(_HandleRewardStageEnter));
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.TERMINATION_STAGE_ENTER, new DelegateEventHandler(_HandleRewardStageEnter));
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ANIM_START, new DelegateEventHandler(_HandleRewardStageAnimEnd));

        setAllInvisible();
        // The L1 and L2 graphics are turned 180 degrees once at startup.
        _RotateLTypeBrick(BrickType.L1);
        _RotateLTypeBrick(BrickType.L2);       
    }

    void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener("NextBrick", new DelegateEventHandler(HandleVarChanged));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ENTER, new DelegateEventHandler(_HandleRewardStageEnter));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.TERMINATION_STAGE_ENTER, new DelegateEventHandler(_HandleRewardStageEnter));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ANIM_START, new DelegateEventHandler(_HandleRewardStageAnimEnd));
        }
    }

    private void setAllInvisible()
    {
        foreach(GameObject brick in brickGraphics)
        {
            if(brick)
                brick.SetActive(false);
        }
    }

    private void HandleVarChanged(BaseEvent evt) 
    {
        setNextBrick((evt.data as VarData<int>).val);
    }

    private void _HandleRewardStageEnter(BaseEvent evt) 
    {
        setNextBrick(_index); 
    }

    private void setNextBrick(int index) 
    {
        setAllInvisible();
        
        // minus 1 means don't set.
        if(index >= 0 && nextBricksContainer.activeSelf)
        {
            // If the container is inactive, nothing is shown and _index keeps its previous value.
            // The index must be valid for both brickGraphics and brickName.
            _index = index;           
            brickGraphics[index].SetActive(true);
            if (!Singleton<RewardStage>.Instance.inStage)
            {
                nbSunContainer.SetActive(false);
                brickGraphics[index].GetComponent<UISprite>().spriteName = brickName[index] + spriteSuffix;
            }
            else
            {
                int solidBrichIndex = Singleton<RewardStage>.Instance.rewardStageBrickType;
                // A negative stage brick type falls back to the first suffix, so -1 gives
                // _solid01.
                if (solidBrichIndex < 0) solidBrichIndex = 0;
                brickGraphics[index].GetComponent<UISprite>().spriteName = brickName[index] + solidSpriteSuffix[solidBrichIndex];
            }
        }
    }

    private void _HandleRewardStageAnimEnd(BaseEvent evt)
    {
        nbSunContainer.SetActive(true);
    }

    private void _RotateLTypeBrick(BrickType type)
    {
        int index = (int)type;
        // Brick types outside the graphics array are ignored rather than indexed.
        if (index < 0 || index >= brickGraphics.GetLength(0)) return;
        if (type == BrickType.L1 || type == BrickType.L2)
        {
            brickGraphics[index].transform.Rotate(new Vector3(0, 0, 180));
        }   
    }
}
