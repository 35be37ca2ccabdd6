/*
 * Popup that shows the current task reward from TaskManager: a potion count, a props item, and
 * optionally a sign-in coin reward. It lays out two or three reward columns depending on whether
 * the sign reward applies. Its next button closes the popup and asks for the daily task dialog.
 */
using UnityEngine;

public class TaskRewardPopup : BasePopup
{
  public GameObject signRewardContainer;
  public GameObject diamondRewardContainer;
  public GameObject propsRewardContainer;

  public UILabel potionCountLabel;
  public UILabel propsCountLabel;
  public UILabel coinLabel;
  public UISprite propsSprite;
  public UIDelegateButton nextButton;

  /// <summary>
  /// Fixed x positions for the two-column and three-column layouts.
  /// </summary>
  private readonly int[] _pos2X = new int[]{-80, 90};
  private readonly int[] _pos3X = new int[]{-150, 0, 200};

  public TaskRewardPopup() { }

  protected override void _Init() 
  {
    TaskReward taskReward = Singleton<TaskManager>.Instance.TaskReward;

    potionCountLabel.text = "x " + taskReward.reward1PotionCount;

    propsSprite.spriteName = taskReward.reward2SpriteName;
    // The sprite is drawn at twice the reward's stored size, so a size of 40x30 becomes 80x60,
    // truncated to int.
    propsSprite.width = (int)(taskReward.reward2SpriteWH.x * 2);
    propsSprite.height = (int)(taskReward.reward2SpriteWH.y * 2);
    propsCountLabel.text = "x " + taskReward.reward2Count.ToString();

    if (taskReward.doingSignReward)
    {
      signRewardContainer.SetActive(true);
      coinLabel.text = "x " + taskReward.realSignCoinReward;
      //Set position based on 3 rewards

      NETools.SetTranPosX(diamondRewardContainer.transform, _pos3X[0]);
      NETools.SetTranPosX(propsRewardContainer.transform, _pos3X[1]);
      NETools.SetTranPosX(signRewardContainer.transform, _pos3X[2]);
    }
    else
    {
      signRewardContainer.SetActive(false);
      //Set position based on 2 rewards
      NETools.SetTranPosX(diamondRewardContainer.transform, _pos2X[0]);
      NETools.SetTranPosX(propsRewardContainer.transform, _pos2X[1]);
    }

    nextButton.Release += _HandleNext;
  }

  private void _HandleNext(UIDelegateButton uiDelegateButton, object data)
  {
    // The handler unsubscribes first, so a second release cannot run it again.
    nextButton.Release -= _HandleNext;
    // Clearing the flag makes the next showing use the two-reward layout unless the flag is set
    // again.
    Singleton<TaskManager>.Instance.TaskReward.doingSignReward = false;
    Singleton<PopupManager>.Instance._CloseTopPopup();
    // Dispatched after closing, asking for the daily task dialog once the curtain has closed.
    Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CREATED_AFTER_CURTAIN_CLOSED", DialogType.DAILY_TASK));
  }

  protected override void _Cleanup() {
    base._Cleanup();
  }

}
