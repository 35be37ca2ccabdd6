using System.Collections;

/// <summary>
/// Keeps the houses in registration order and a varName lookup; the selected house is stored as its
/// varName in SelectedHouse.
/// </summary>
public class HouseManager : Singleton<HouseManager>
{
	private ArrayList _houses = new ArrayList();
	private Hashtable _houseMap = new Hashtable();

	void Start()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Selects the first registered house when the stored name matches none.
	/// </summary>
	public void Init()
	{
		if (selectedHouse == null && _houses.Count > 0)
		{
			selectedHouse = _houses[0] as House;
		}
	}

	public void RegisterHouse(House house)
	{
		_houses.Add(house);
		_houseMap[house.varName] = house;
	}

	public ArrayList houses
	{
		get { return _houses; }
	}

	public House selectedHouse
	{
		get
		{
			return _houseMap[Singleton<VarManager>.Instance.GetVar<string>("SelectedHouse")] as House;
		}
		set
		{
			Singleton<VarManager>.Instance.SetVar<string>("SelectedHouse", value.varName);
		}
	}
}
