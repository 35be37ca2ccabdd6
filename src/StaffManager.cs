using System.Collections;

/// <summary>
/// Keeps the staffs by shop group and by varName; the selected staff is stored as its varName in
/// SelectedStaff, and on every change the old staff's perk is taken back and the new one's given.
/// </summary>
public class StaffManager : Singleton<StaffManager>
{
	private ArrayList _staffs = new ArrayList();
	private Hashtable _staffMap = new Hashtable();
	private Hashtable _staffGroups = new Hashtable();
	private Staff _activeStaff;

	private void Awake()
	{
		Singleton<EventManager>.Instance.AddEventListener("SelectedStaff", _HandleStaffChanged);
	}

	private void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	private void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener("SelectedStaff", _HandleStaffChanged);
		}
	}

	/// <summary>
	/// Selects the first registered staff when the stored name matches none.
	/// </summary>
	public void Init()
	{
		if (selectedStaff == null && _staffs.Count > 0)
		{
			selectedStaff = _staffs[0] as Staff;
		}
	}

	public void RegisterStaff(Staff staff, string groupName)
	{
		if (_staffGroups[groupName] == null)
		{
			_staffGroups[groupName] = new ArrayList();
		}
		(_staffGroups[groupName] as ArrayList).Add(staff);
		_staffs.Add(staff);
		_staffMap[staff.varName] = staff;
	}

	/// <summary>
	/// Group name to the ArrayList of its staffs, in registration order.
	/// </summary>
	public Hashtable staffGroups
	{
		get { return _staffGroups; }
	}

	public Staff selectedStaff
	{
		get
		{
			return _staffMap[Singleton<VarManager>.Instance.GetVar<string>("SelectedStaff")] as Staff;
		}
		set
		{
			Singleton<VarManager>.Instance.SetVar<string>("SelectedStaff", value.varName);
		}
	}

	private void _HandleStaffChanged(BaseEvent evt)
	{
		if (_activeStaff != null)
		{
			_activeStaff.Deactivate();
		}
		_activeStaff = selectedStaff;
		if (_activeStaff != null)
		{
			_activeStaff.Activate();
		}
	}
}
