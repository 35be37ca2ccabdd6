using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuManager : Singleton<MenuManager> {
	private bool _initialized = false;
	private Hashtable _menuGroups = new Hashtable();

	public List<MenuGroup> menuGroups {
		get {
			// Builds a new list on each call, so changes to it do not affect the registry; order
			// follows the Hashtable and is not the insertion order.
			List<MenuGroup> menus = new List<MenuGroup>();
			foreach (MenuGroup mg in _menuGroups.Values) {
				menus.Add(mg);
			}
			return menus;
		}
	}

	void Start() {
		// Keeps the menu registry alive across scene loads.
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Runs once, lazily on the first AddMenuGroup, and registers the persisted first-time flag for
	/// "Main".
	/// </summary>
	private void _Init() {
		if (_initialized)
			return;

		// 처음 실행했는지..
		_RegisterFirstTimeVar("Main");

		_initialized = true;
	}

	/// <summary>
	/// 메뉴 그룸을 추가한다.
	/// </summary>
	/// <param name="menuGroup">
	/// 메뉴 그룹 <see cref="MenuGroup" />.
	/// </param>
	public void AddMenuGroup(MenuGroup menuGroup) {
		if (!_initialized)
			_Init();

		// Indexer assignment replaces an existing group with the same name instead of throwing.
		_menuGroups[menuGroup.menuName] = menuGroup;
	}

	/// <summary>
	/// 메뉴의 이름을 통해 MenuGroup을 가져온다.
	/// </summary>
	/// <returns>
	/// MenuGroup 메뉴 그룹 <see cref="MenuGroup" />.
	/// </returns>
	/// <param name='menuName'>
	/// 메뉴 이름
	/// </param>
	public MenuGroup GetMenuByName(string menuName) {
		// An unknown name yields null rather than an exception.
		return _menuGroups[menuName] as MenuGroup;
	}

	/// <summary>
	/// 처음 실행했는지를 등록한다.
	/// </summary>
	/// <param name='menuName'>
	/// 메뉴의 이름
	/// </param>
	private void _RegisterFirstTimeVar(string menuName) {
		// Example: menu name "Main" gives the variable "Main_FirstTime", defaulting to true.
		string varName = menuName + "_FirstTime";
		Singleton<VarManager>.Instance.RegisterVar(new VarData<bool>(varName, true));
		Singleton<SaveDataManager>.Instance.RegisterVar(varName);
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent(varName);
	}

}
