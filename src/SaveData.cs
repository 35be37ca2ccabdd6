using System.Collections.Generic;

/// <summary>
/// Base of the save data: the names of the vars to keep and the string crypt of the save format.
/// Holds nothing to store; SaveFile writes the vars to a file.
/// </summary>
public class SaveData : ISaveData {

	protected StringCrypt _stringCrypt;
	protected List<string> _varNames = new List<string>();

	public virtual void Init() {
		_stringCrypt = new StringCrypt();
	}

	/// <summary>
	/// Plain save data has no vars of its own to register.
	/// </summary>
	public virtual void RegisterVar() {
	}

	/// <summary>
	/// Adds a VarManager var to those saved; a name given again is kept once.
	/// </summary>
	public void RegisterVar(string varName) {
		if (!_varNames.Contains(varName)) {
			_varNames.Add(varName);
		}
	}

	public virtual bool Save(string type) {
		return false;
	}

	public virtual bool Load() {
		return false;
	}

	public virtual bool Clear() {
		return false;
	}
}
