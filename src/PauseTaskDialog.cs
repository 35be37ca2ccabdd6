/*
 * Reuses the daily task dialog as an in-game pause screen that shows the current task while the
 * game is paused. Its Open and Close replace the base versions without calling them. As a result,
 * the start and switch buttons are hidden rather than wired up, and the task is shown from
 * TaskManager's current state instead of being reloaded from the saved IDs. Quitting closes the
 * curtain, logs the level as quit, and closes the dialog once the curtain has closed.
 */
using UnityEngine;

public class PauseTaskDialog : DailyTaskDialog
{
    public UIDialogButton quitBtn;
    public UIDialogButton resumeBtn;

    private void _UpdateComponent()
    {
        startTaskGameBtn.gameObject.SetActive(false);
        switchTaskBtn.gameObject.SetActive(false);
        GameObject pauseContainer = transform.FindChild("PauseContainer").gameObject;
        pauseContainer.SetActive(true);
    }

    public override void Open()
    {
        _PauseGame();
        _UpdateComponent();
        _UpdateTaskText();

        closeDialogBtn = transform.FindChild("CloseDialogButton").GetComponent<UIDialogButton>();
        closeDialogBtn.OnClickEvent += _OnCloseDialog;
        resumeBtn.OnClickEvent += _OnCloseDialog;
        quitBtn.OnClickEvent += _OnQuitGame;
    }

    public override void Close()
    {
        closeDialogBtn.OnClickEvent -= _OnCloseDialog;
        resumeBtn.OnClickEvent -= _OnCloseDialog;
        quitBtn.OnClickEvent -= _OnQuitGame;
        _ResumeGame();
    }

    private void _OnCloseDialog()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CLOSED"));
    }

    private void _PauseGame()
    {
        Singleton<GameManager>.Instance.paused = true;
    }

    private void _ResumeGame()
    {
        Singleton<GameManager>.Instance.paused = false;
    }

    private void _OnQuitGame()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CLOSE_CURTAIN));
        // The handler removes itself when it runs, so a later curtain closing does not trigger
        // another quit.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);

        Singleton<LogUtil>.Instance.SaveLevelInfo(false, false, true);
        Singleton<HttpBusiness>.Instance.PostLevelInfo();
    }

    private void _HandleCurtainClosed(BaseEvent evt)
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
        }

        _OnCloseDialog();
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.GAME_QUIT_FOR_TASK));

        Singleton<StateManager>.Instance.state = "MAIN";
    }
}
