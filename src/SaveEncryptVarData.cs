/*
 * Keeps encrypted copies of selected string vars and mirrors them into VarManager.
 * RegisterEncryptVars must run first, because it builds the storage and records the map that every
 * other method uses. That map goes from caller-facing names to stored names. SaveEncryptVar and
 * LoadEncryptVar translate through it, while InitEncryptVarFromFile takes stored names directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SaveEncryptVarData : SaveData
{
	private Dictionary<string, string> _encryptVars;
	private Dictionary<string, string> _needEncryptVarNamesMap;
	
	public SaveEncryptVarData() : base()
	{}
	
	public override void Init()
	{
		base.Init();
		_encryptVars = new Dictionary<string, string>();
	}
		
	public void RegisterEncryptVars(Dictionary<string,string> needEncryptVarNamesMap)
	{
		// Init replaces _encryptVars, so registering again drops every earlier value; Add throws
		// if two map entries share one stored name.
		Init();
		_needEncryptVarNamesMap = needEncryptVarNamesMap;
		foreach(KeyValuePair<string, string> entry in needEncryptVarNamesMap) {
			// Each stored slot starts as _stringCrypt's encryption of an empty string, so Load
			// works before any Save.
			_encryptVars.Add(entry.Value, _stringCrypt.Encrypt(string.Empty));
		}
	}	

	public void InitEncryptVarFromFile(string encryptVarName, string encryptValue)
	{
		if(!encryptValue.Equals(string.Empty))
		{
			_encryptVars[encryptVarName] = encryptValue;
		}
		else
		{
			// An empty value read from file leaves the slot as it is and pushes its current
			// ciphertext into VarManager under the stored name.
			VarManager.Instance.SetVar<string>(encryptVarName, _encryptVars[encryptVarName]);
		}
	}
	
	public void SaveEncryptVar(string varName, string unEncryptedValue)
	{
		if(!_needEncryptVarNamesMap.ContainsKey(varName))
		{
			Debug.LogWarning("varName is not in encryptVars Dict");
			return;
		}
		_encryptVars[_needEncryptVarNamesMap[varName]] = _stringCrypt.Encrypt(unEncryptedValue);
		// VarManager receives the ciphertext, not the plain value.
		VarManager.Instance.SetVar<string>(_needEncryptVarNamesMap[varName], _encryptVars[_needEncryptVarNamesMap[varName]]);
	}

	public string LoadEncryptVar(string varName)
	{
		if(!_needEncryptVarNamesMap.ContainsKey(varName))
		{
			return null;
		}
		return _stringCrypt.Decrypt(_encryptVars[_needEncryptVarNamesMap[varName]]);
	}
	
	public bool HasVar(string varName)
	{
		return _needEncryptVarNamesMap.ContainsKey(varName);
	}
}
