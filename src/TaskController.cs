/*
 * Runs one stage. Init creates the Subject component for the stage type and loads the
 * height-triggered environment config. DoTask subscribes to game events and soon after dispatches
 * START_WORLD. On START_GAME the environment is rewound and the subject entered; height changes
 * release environment entries, and END_GAME exits the subject. Going back to main, directly or
 * after a quit once the curtain closes, tears everything down. It then opens the reward popup if
 * Successful ever returned true, or the task dialog otherwise.
 */
using UnityEngine;

public class TaskController : MonoBehaviour
{
    Subject _task;

    bool _successful;

    TaskEnvironment _taskEnvir = new TaskEnvironment();

    void OnDestroy()
    {
        ExitTask();
    }

    public void Init(SubjectData subjectData)
    {
        if (_task != null)
        {
			GameObject.Destroy(_task.gameObject);
            _task = null;
        }

        // TIME and unlisted types give null here.
        _task = _CreateSubject(subjectData.subjectType);
		_task.Init(subjectData);

		_taskEnvir.InitConfig (subjectData);
    }

    public void DoTask()
    {
        // Cleared so that a success from an earlier run does not open the reward popup.
        _successful = false;
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleStartGame);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BACK_MAIN, _HandleBackMain);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.REQUEST_QUIT, _HandleRequestQuit);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, _HandleEndGame);
		Singleton<EventManager>.Instance.AddEventListener("Height", _HandleHeightChanged);
        Invoke("_StartGame", 0.05f);
        
    }

    private void _StartGame()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.START_WORLD, null));
    }

    public void ExitTask()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleStartGame);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BACK_MAIN, _HandleBackMain);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REQUEST_QUIT, _HandleRequestQuit);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEndGame);
			Singleton<EventManager>.Instance.RemoveEventListener("Height", _HandleHeightChanged);
        }

		// Clear drops the parsed entries, so Init must run again before another DoTask.
		_taskEnvir.Clear ();

        if (_task != null)
        {
			// Destroying the subject also calls its Exit through Subject.OnDestroy.
			GameObject.Destroy(_task.gameObject);
            _task = null;
        }
    }

    private Subject _CreateSubject(SubjectType type)
    {
        switch (type)
        {
            case SubjectType.BRICK:
                return (NETools.CreateComponent<ClassicSubject>());
            case SubjectType.LIFE:
                return (NETools.CreateComponent<LifeSubject>());
            case SubjectType.MEDUSA:
                return (NETools.CreateComponent<MedusaSubject>());
            case SubjectType.SPEED:
                return (NETools.CreateComponent<SpeedSubject>());
            case SubjectType.MULTI_BRICK:
                return (NETools.CreateComponent<MultiBrickSubject>());
            case SubjectType.TIME:
                NELogger.LogError("Time Task had been removed by Sam Lee!");
                return (null);
            default:
                return null; 
        }
    }

	private void _HandleHeightChanged(BaseEvent evt){
		// Reads the Height variable rather than the event's data.
		_taskEnvir.UpdateEnvironment (Singleton<VarManager>.Instance.GetVar<float> ("Height"));
	}

    private void _HandleStartGame(BaseEvent evt)
    {
		_taskEnvir.Reset ();
		_task.Enter();
    }

    private void _HandleEndGame(BaseEvent evt)
    {
		_task.Exit();
    }

    private void _HandleRequestQuit(BaseEvent evt)
    {
        // Quitting waits for the curtain to close; the handler then removes itself, so it runs
        // once per request.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
    }

    private void _HandleCurtainClosed(BaseEvent evt)
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
        }
        _ReturnMain();
    }

    private void _HandleBackMain(BaseEvent evt)
    {   
        _ReturnMain();
    }

    private void _ReturnMain()
    {
   
        // Listeners and the subject are removed before the game type switches to main.
        ExitTask();
        Singleton<GameManager>.Instance.gameType = GameType.MAIN;

        if (_successful)
        {
            Singleton<PopupManager>.Instance.openPopup("TaskReward", false);
        }
        else
        {
            Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CREATED", DialogType.DAILY_TASK));
        }
    }

    public bool Successful()
    {
        if (_task.Successful())
        {
            // Stays true until the next DoTask resets it.
            _successful = true;
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool Failed()
    {
        return _task.Failed();
    }
}
