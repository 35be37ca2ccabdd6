using System.Collections;
using UnityEngine;


/// <summary>
/// 메뉴가 되는 텍스트
/// </summary>
public class MenuTextItem : DataItem {
	private string _text;

	public MenuTextItem(string textIn, string idIn) : base(idIn) {
		_text = textIn;
	}

	public string text {
		get {return _text;}
	}

}

/// <summary>
/// 다른 메뉴로 이동하기 위한 버튼. 
/// </summary>
public class MenuDataItem : DataItem{
	private MenuGroup _menuGroup;

	public MenuDataItem(string idIn) : base(idIn) {
	}

	public MenuGroup menuGroup {
		get {return _menuGroup;}
		set {_menuGroup = value;}
	}

	/// <summary>
	/// Always true here; subclasses may override it to disable the entry.
	/// </summary>
	virtual public bool isActive {
		get {return true;}
	}
}

/// <summary>
/// 칼라 옵션이 추가된 텍스트
/// </summary>
public class ColoredMenuTextItem : MenuTextItem {
	private Color _color;

	public ColoredMenuTextItem(string textIn, Color colorIn, string idIn) : base(textIn, idIn) {
		_color = colorIn;
	}

	public Color color {
		get {return _color;}
	}
}

/// <summary>
/// 메뉴 구분선.
/// </summary>
public class MenuDivider : DataItem{
	private string _languageID;

	public MenuDivider(string languageIDIn, string idIn) : base(idIn) {
		_languageID = languageIDIn;
	}


	public string languageID {
		get {return _languageID;}
	}

}

/// <summary>
/// 설정된 메뉴들을 그룹핑한다
/// </summary>
public class MenuGroup {
	private string _menuName;
	private ArrayList _menuItems = new ArrayList();
	private int _backgroundHeight;


	/// <summary>
	/// A background height of -1 means no height was given.
	/// </summary>
	public MenuGroup(string menuNameIn, int backgroundHeightIn = -1) {
		_menuName = menuNameIn;
		_backgroundHeight = backgroundHeightIn;

	}

	/// <summary>
	/// 메뉴에 DataItem을 추가한다
	/// </summary>
	/// <param name="menuItem">
	/// 메뉴에 추가할 DataItem <see cref="DataItem"/>
	/// </param>
	public void AddMenuItem(DataItem menuItem) {
		// Items keep insertion order; a MenuDataItem also gets a back reference to the group that
		// owns it.
		_menuItems.Add(menuItem);
		if (menuItem is MenuDataItem) {
			((MenuDataItem)menuItem).menuGroup = this;
		}
	}

	public string menuName {
		get {return _menuName;}
	}


	/// <summary>
	/// 메뉴의 리스트를 배열로 반환한다.
	/// </summary>
	public ArrayList menuItems {
		// Returns the live list, so callers can change the group's contents directly.
		get {return _menuItems;}
	}

	/// <summary>
	/// 배경 이미지의 세로 길이. 배경길이의 지정이 없을 경우 default 값으로 -1이 설정되어있음
	/// </summary>
	public int backgroundHeight {
		get {return _backgroundHeight;}
	}
}
