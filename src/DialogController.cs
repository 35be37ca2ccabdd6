/*
 * Creates and tears down the current dialog in response to dialog events. DIALOG_CREATED builds
 * one at once. DIALOG_CREATED_ACC stores the type and waits for the next CURTAIN_CLOSED. Creating
 * instantiates the named prefab, hides the FingerGestures object, calls Open and dispatches
 * BACKGROUND_DARKENED true, which Darken listens for. DIALOG_CLOSED reverses these steps in order:
 * Close, destroy, show gestures, undarken.
 */
using UnityEngine;

public class DialogController : MonoBehaviour
{
    private GameObject _curDialogObj;
    private Dialog _curDialog;
    
    /// <summary>
    /// Holds the type from a DIALOG_CREATED_ACC event until the curtain closes.
    /// </summary>
    private DialogType _typeACC;

	void Start () 
    {
        Singleton<EventManager>.Instance.AddEventListener(DialogEvent.DIALOG_CREATED, _HandleDialogCreated);
        Singleton<EventManager>.Instance.AddEventListener(DialogEvent.DIALOG_CREATED_ACC, _HandleDialogCreatedACC);
        Singleton<EventManager>.Instance.AddEventListener(DialogEvent.DIALOG_CLOSED, _HandleDialogClosed);
	}

    void OnDestroy()
    {
        // 因为有可能OnDestroy在EventManager的Instance被destroy后才调用，所以需要做个判断
        // 为什么会发生上面的情况？
        // 不在OnDestroy时remove的话，会有别的Component试图访问EventManager的Instance，结果还没注册消息就出错了
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(DialogEvent.DIALOG_CREATED, _HandleDialogCreated);
            Singleton<EventManager>.Instance.RemoveEventListener(DialogEvent.DIALOG_CREATED_ACC, _HandleDialogCreatedACC);
            Singleton<EventManager>.Instance.RemoveEventListener(DialogEvent.DIALOG_CLOSED, _HandleDialogClosed);
        }
    }

    /// <summary>
    /// 创建一个Dialog
    /// </summary>
    private void _CreateDialog(DialogType type)
    {
        // Every type that can reach here needs a case, because _curDialog is opened right after
        // the switch.
        switch (type)
        {
            case DialogType.DAILY_TASK:
                _CreateDailyTaskDialog();
                break;
			case DialogType.PAUSE_TASK:
				_CreatePauseTaskDialog();
				break;
            case DialogType.RANKING_LIST:
                _CreateRankingListDialog();
                break;
            case DialogType.END_GAME:
                _CreateEndGameDialog();
                break;
            case DialogType.NICKNAME_INPUT:
                _CreateNicknameInput();
                break;
            case DialogType.ACTIVATION_CODE_INPUT:
                _CreateActivationCodeInput();
                break;
        }

        // 隐藏FGM
        Singleton<SceneManager>.Instance.GetObject("FingerGestures").SetActive(false);
        

        // Open runs only after the object and its Dialog are in place, so the dialog can subscribe
        // its own handlers.
        _curDialog.Open();

        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BACKGROUND_DARKENED, true));
    }

    private void _HandleDialogCreated(BaseEvent evt)
    {
        // The event data carries the DialogType boxed as an int.
        DialogType type = (DialogType)(int)evt.data;
        _CreateDialog(type);
    }

    private void _HandleDialogClosed(BaseEvent evt)
    {
        // The null check makes extra close events harmless. The fields are cleared below so that
        // later closes are ignored until another dialog is created.
        if (_curDialogObj != null)
        {
            // Close runs before Destroy so the dialog can unsubscribe while still intact.
            _curDialog.Close();
            
            Destroy(_curDialogObj);
            _curDialog = null;
            _curDialogObj = null;

            // 打开FGM
            Singleton<SceneManager>.Instance.GetObject("FingerGestures").SetActive(true);

            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BACKGROUND_DARKENED, false));
        }
    }

    private void _CreateDailyTaskDialog()
    {
        _curDialogObj = Singleton<ResourceManager>.Instance.InstantiateByName("DAILY_TASK_DIALOG", Vector3.zero, gameObject);
        _curDialogObj.transform.localScale = new Vector3(1, 1, 1);
        _curDialogObj.transform.localPosition = new Vector3(0, 130, 0);

        _curDialog = _curDialogObj.GetComponent<DailyTaskDialog>();
		// One prefab carries both DailyTaskDialog and PauseTaskDialog. The component not in use is
		// disabled, and the pause variant below does the reverse.
		_curDialogObj.GetComponent<PauseTaskDialog> ().enabled = false;
    }
	
	private void  _CreatePauseTaskDialog()
	{
		_curDialogObj = Singleton<ResourceManager>.Instance.InstantiateByName("DAILY_TASK_DIALOG", Vector3.zero, gameObject);
		_curDialogObj.transform.localScale = new Vector3(1, 1, 1);
		_curDialogObj.transform.localPosition = new Vector3(0, 130, 0);
		
		_curDialog = _curDialogObj.GetComponent<PauseTaskDialog>();
		_curDialogObj.GetComponent<DailyTaskDialog> ().enabled = false;
	}

    private void _CreateRankingListDialog()
    {
        _curDialogObj = Singleton<ResourceManager>.Instance.InstantiateByName("RANKING_LIST_DIALOG", Vector3.zero, gameObject);
        _curDialogObj.transform.localScale = new Vector3(1, 1, 1);
        _curDialogObj.transform.localPosition = new Vector3(0, 150, 0);

        _curDialog = _curDialogObj.GetComponent<RankingListDialog>();
    }

    private void _CreateEndGameDialog()
    {
        _curDialogObj = Singleton<ResourceManager>.Instance.InstantiateByName("END_GAME_DIALOG", Vector3.zero, gameObject);
        // Only the scale is reset here, so this dialog keeps its prefab position.
        _curDialogObj.transform.localScale = new Vector3(1, 1, 1);

        _curDialog = _curDialogObj.GetComponent<EndGameDialog>();
    }

    private void _CreateNicknameInput()
    {
        _curDialogObj = Singleton<ResourceManager>.Instance.InstantiateByName("NICKNAME_INPUT_DIALOG", Vector3.zero, gameObject);
        _curDialogObj.transform.localPosition = new Vector3(0, 200, 0);
        _curDialogObj.transform.localScale = new Vector3(1, 1, 1);

        _curDialog = _curDialogObj.GetComponent<NicknameInputDialog>();
    }

    private void _CreateActivationCodeInput()
    {
        _curDialogObj = Singleton<ResourceManager>.Instance.InstantiateByName("ACTIVATION_CODE_INPUT_DIALOG", Vector3.zero, gameObject);
        _curDialogObj.transform.localScale = new Vector3(1, 1, 1);
        _curDialogObj.transform.localPosition = new Vector3(0, 300, 0);

        _curDialog = _curDialogObj.GetComponent<ActivationCodeInputDialog>();
    }

    private void _HandleDialogCreatedACC(BaseEvent evt)
    {
        _typeACC = (DialogType)(int)evt.data;
        // Waits for the next CURTAIN_CLOSED. The handler removes itself, so it runs once per
        // request.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
    }

    private void _HandleCurtainClosed(BaseEvent evt)
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleCurtainClosed);
        }

        _CreateDialog(_typeACC);
    }
    
    public Dialog GetCurDialog()
    {
        return _curDialog;
    }
}
