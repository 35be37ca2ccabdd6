/// <summary>
/// Shows the current daily task with its rewards and a limited number of plays, and lets the player
/// start it, swap it for a random task, or leave. Open restores the task saved under
/// TASK_CATEGORY_ID and TASK_ID, or asks TaskManager for a random one when either is -1, then
/// _UpdateTaskText fills every label from TaskManager. The remaining play count is kept in the
/// TASK_PLAY_TIME variable through PlayTime, so it carries over between openings. Handlers are
/// subscribed in Open and removed in Close, and each way out dispatches DIALOG_CLOSED.
/// </summary>
public class DailyTaskDialog : Dialog
{
    /// <summary>
    /// Value that PlayTime is reset to whenever the current task's reward has refreshPlayTime set.
    /// </summary>
    private const int _REFRESH_TASK_PLAY_TIME = 3;

    public UIDialogButton startTaskGameBtn;
    public UIDialogButton closeDialogBtn;
    public UICoinButton switchTaskBtn;

    public UILabel taskNameLabel;
    public UILabel taskContentLabel;
    public UILabel taskTimeLabel;
    public UILabel baseReward1Label;
    public UISprite baseReward2Sprite;

    public SignRewardController _signRewardController;

    private int PlayTime
    {
        get { return Singleton<VarManager>.Instance.GetVar<int>("TASK_PLAY_TIME"); }
        // Negative values are dropped without touching the label or the stored variable, so
        // decrementing from 0 can never store -1.
        set 
        {
            int newValue = value;
            if (newValue < 0)
            {
                return;
            }

            taskTimeLabel.text = newValue.ToString();
            Singleton<VarManager>.Instance.SetVar<int>("TASK_PLAY_TIME", newValue);
        }
    }

    public override void Open()
    {
        startTaskGameBtn.OnClickEvent += _OnStartTaskGame;
        closeDialogBtn.OnClickEvent += _OnCloseDialog;
        switchTaskBtn.OnClickEvent += _OnSwitchTask;

        int categoryID = Singleton<VarManager>.Instance.GetVar<int>("TASK_CATEGORY_ID");
        int taskID = Singleton<VarManager>.Instance.GetVar<int>("TASK_ID");
        if (categoryID == -1 || taskID == -1)
        {
            Singleton<TaskManager>.Instance.GenerateRandomTask();
        }
        else
        {
            Singleton<TaskManager>.Instance.InitTask(categoryID, taskID);
        }

        _UpdateTaskText();
    }

    public override void Close()
    {
        startTaskGameBtn.OnClickEvent -= _OnStartTaskGame;
        closeDialogBtn.OnClickEvent -= _OnCloseDialog;
        switchTaskBtn.OnClickEvent -= _OnSwitchTask;
    }

    protected void _UpdateTaskText()
    {
        taskContentLabel.text = Singleton<TaskManager>.Instance.TaskContent;
        taskNameLabel.text = Singleton<TaskManager>.Instance.TaskName + "（" + Singleton<TaskManager>.Instance.TaskLevel + "）";

        TaskReward taskReward = Singleton<TaskManager>.Instance.TaskReward;

        baseReward1Label.text = "x" + taskReward.reward1PotionCount;
        baseReward2Sprite.spriteName = taskReward.reward2SpriteName;
        baseReward2Sprite.width = (int)taskReward.reward2SpriteWH.x;
        baseReward2Sprite.height = (int)taskReward.reward2SpriteWH.y;

        // The reset goes through the PlayTime setter, so the stored count becomes 3 as well as the
        // label.
        if (taskReward.refreshPlayTime)
        {
            PlayTime = _REFRESH_TASK_PLAY_TIME;
        }

        taskTimeLabel.text = PlayTime.ToString();

        // Switching is allowed only while plays remain, although _OnSwitchTask itself does not
        // spend a play.
        switchTaskBtn.GetComponent<UIButton>().isEnabled = PlayTime > 0 ? true : false;

        _signRewardController.Init(Singleton<TaskManager>.Instance.TaskReward);
    }

    private void _OnSwitchTask()
    {
        Singleton<TaskManager>.Instance.GenerateRandomTask();
        _UpdateTaskText();
    }

    private void _OnCloseDialog()
    {
        Singleton<TaskManager>.Instance.ExitTask();

        Singleton<GameManager>.Instance.gameType = GameType.MAIN;
        Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CLOSED"));
    }

    private void _OnStartTaskGame()
    {
        // With no plays left the click does nothing. With 1 left, the click stores 0, runs the
        // task and closes, and the next opening disables switching unless the reward refreshes the
        // count.
        if (this.PlayTime <= 0)
        {
            return;
        }

        this.PlayTime--;

        Singleton<TaskManager>.Instance.DoTask();
        Singleton<TaskManager>.Instance.RandomTaskID();

        Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CLOSED"));
    }
}
