/// <summary>
/// Saves the registered vars through its save data, on request and whenever a registered save event
/// is dispatched (a var's name is the event its changes dispatch).
/// </summary>
public class SaveDataManager : Singleton<SaveDataManager> {

	public SaveData saveData;

	/// <summary>
	/// While true, save events do not save.
	/// </summary>
	public bool suspendEventHandling;

	/// <summary>
	/// Save events wait for Load, so defaults set while the game starts never overwrite the file
	/// before it is read.
	/// </summary>
	public void Init() {
		saveData.Init();
		suspendEventHandling = true;
	}

	public void RegisterVar(string varName) {
		saveData.RegisterVar(varName);
	}

	public void RegisterSaveEvent(string eventName) {
		Singleton<EventManager>.Instance.AddEventListener(eventName, new DelegateEventHandler(_HandleSaveEvent));
	}

	public bool Save() {
		return saveData.Save(null);
	}

	/// <summary>
	/// The vars set by loading do not save again; save events are handled from here on.
	/// </summary>
	public bool Load() {
		suspendEventHandling = true;
		bool loaded = saveData.Load();
		suspendEventHandling = false;
		return loaded;
	}

	public bool Clear() {
		return saveData.Clear();
	}

	private void _HandleSaveEvent(BaseEvent evt) {
		if (!suspendEventHandling) {
			saveData.Save(evt.type);
		}
	}
}
