 /*
  * Counts brick placements and, once the count reaches the stage's medusa value, freezes the
  * bricks at the next spawn and starts counting again. Init reads the threshold. Enter subscribes
  * to place and spawn events, zeroes the counter and builds a thought-bubble label on the
  * character. Exit unsubscribes and removes the bubble. The label shows how many placements
  * remain: with a threshold of 5 and 3 placed, it shows 2.
  */
 using UnityEngine;
public class MedusaSubject: ClassicSubject
{
    private int _mCount = 0;
    /// <summary>
    /// Threshold taken from SubjectData.medusa.
    /// </summary>
    private int _medusa;
    private UILabel lblBrickCount;

	public MedusaSubject() : base()
	{
	}

    public override void Init(SubjectData subData)
    {
        base.Init(subData);
        _medusa = subData.medusa;
    }

    public override void Enter()
    {
        base.Enter();
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
        _mCount = 0;
        CreateBrickCountBubble();
    }

    public override void Exit()
    {
        base.Exit();
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
        }
        DestroyBrickCountBubble();
    }

    private void _HandleBrickPlaced(BaseEvent evt)
    {
        _mCount++;
        UpdateLblText();
    }

    private void _HandleBrickSpawned(BaseEvent evt)
    {
        // The check runs when a brick spawns, not when one is placed, so the freeze lands on the
        // next brick after the threshold is reached. Because of >=, a threshold of 0 freezes at
        // every spawn.
        if (_mCount >= _medusa)
        {
            Singleton<BrickManager>.Instance.FreezeBricks(0f);
            _mCount = 0;
            UpdateLblText();
        }
    }

    private void CreateBrickCountBubble()
    {
        GameObject character = Singleton<TowerLevelManager>.Instance.GetCharacter();
        if (character == null)
        {
            return;
        }

        // Any existing bubble is destroyed first, so entering again does not leave two bubbles on
        // the character.
        GameObject thinkingBubble = WBTools.FindChildByName(character, "ThinkingBubble(Clone)");
        if (thinkingBubble != null)
        {
            GameObject.Destroy(thinkingBubble);
        }

        thinkingBubble = Singleton<ResourceManager>.Instance.InstantiateByName("THINKING_BUBBLE", Vector3.zero, character);
        if (thinkingBubble == null)
        {
            return;
        }

        thinkingBubble.transform.localScale = new Vector3(1f, 1f, 1f);
        thinkingBubble.transform.localPosition = new Vector3(-5.3f, -8.3f, 0f);

        GameObject txtLabel = WBTools.FindChildByName(thinkingBubble, "BrickCountLabel");
        if (txtLabel == null)
        {
            return;
        }
        lblBrickCount = txtLabel.GetComponent<UILabel>();
        UpdateLblText();
    }

    private void UpdateLblText()
    {
        if (lblBrickCount != null)
        {
            // Reaches 0 once the threshold is reached and stays there until the next spawn resets
            // the count.
            int brickCount = _medusa - _mCount;
            lblBrickCount.text = brickCount.ToString();
        }
    }

    private void DestroyBrickCountBubble()
    {
        GameObject character = Singleton<TowerLevelManager>.Instance.GetCharacter();
        if (character != null)
        {
            GameObject thinkingBubble = WBTools.FindChildByName(character, "ThinkingBubble(Clone)");
            if (thinkingBubble!= null)
            {
                GameObject.Destroy(thinkingBubble);
                // The label reference is cleared only when a bubble was found, and UpdateLblText
                // skips a null label.
                lblBrickCount = null;
            }
        }
    }
}
