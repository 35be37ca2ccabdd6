using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the registered vars in a file under the persistent data path. Each line is one var,
/// "name=value" with the value as invariant text, encoded with the string crypt.
/// </summary>
public class SaveFile : SaveData {

	private string _fileName = "save.dat";

	private string _path {
		get { return Path.Combine(Application.persistentDataPath, _fileName); }
	}

	/// <summary>
	/// Writes every registered var VarManager knows; the type of save asked for makes no difference.
	/// </summary>
	public override bool Save(string type) {
		List<string> lines = new List<string>();
		foreach (string varName in _varNames) {
			if (Singleton<VarManager>.Instance.HasVar(varName)) {
				string value = Convert.ToString(Singleton<VarManager>.Instance.GetVarGeneric(varName), CultureInfo.InvariantCulture);
				lines.Add(_stringCrypt.Encrypt(varName + "=" + value));
			}
		}
		File.WriteAllLines(_path, lines.ToArray());
		return true;
	}

	/// <summary>
	/// Sets the registered vars found in the file; false when there is no file yet.
	/// </summary>
	public override bool Load() {
		if (!File.Exists(_path)) {
			return false;
		}
		foreach (string line in File.ReadAllLines(_path)) {
			string entry = _stringCrypt.Decrypt(line);
			int split = entry.IndexOf('=');
			string varName = entry.Substring(0, split);
			if (_varNames.Contains(varName) && Singleton<VarManager>.Instance.HasVar(varName)) {
				Type type = Singleton<VarManager>.Instance.GetType(varName);
				Singleton<VarManager>.Instance.SetVarGeneric(varName, Convert.ChangeType(entry.Substring(split + 1), type, CultureInfo.InvariantCulture));
			}
		}
		return true;
	}

	public override bool Clear() {
		File.Delete(_path);
		return true;
	}
}
