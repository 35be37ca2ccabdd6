using System.Collections.Generic;
using System.IO;

/// <summary>
/// One config file of the developer panel, kept as its lines. Load decrypts each line when
/// loadDecrypt is set, Save encrypts each line when saveEncrypt is set, with the save data's string
/// crypt.
/// </summary>
public class SaveConfigFile : SaveData {

	public bool loadDecrypt;
	public bool saveEncrypt;

	private string _basePath;
	private string _fileName;
	private List<string> _lines = new List<string>();

	public void setBasePathAndSaveFile(string basePath, string fileName) {
		_basePath = basePath;
		_fileName = fileName;
	}

	/// <summary>
	/// The base path is a URL as WWW takes it: jar:file://A!/B and file://A are the files A/B and A.
	/// </summary>
	private string _path {
		get {
			string url = _basePath + _fileName;
			if (url.StartsWith("jar:file://")) {
				return url.Substring(11).Replace("!/", "/");
			}
			return url.StartsWith("file://") ? url.Substring(7) : url;
		}
	}

	/// <summary>
	/// Keeps the file's non-empty lines; false when there is no file.
	/// </summary>
	public override bool Load() {
		_lines.Clear();
		if (!File.Exists(_path)) {
			return false;
		}
		foreach (string line in File.ReadAllLines(_path)) {
			if (line.Length > 0) {
				_lines.Add(loadDecrypt ? decryptLine(line) : line);
			}
		}
		return true;
	}

	/// <summary>
	/// Writes the loaded lines back to the same file; the type of save asked for makes no difference.
	/// </summary>
	public override bool Save(string type) {
		List<string> lines = new List<string>();
		foreach (string line in _lines) {
			lines.Add(saveEncrypt ? _stringCrypt.Encrypt(line) : line);
		}
		File.WriteAllLines(_path, lines.ToArray());
		return true;
	}

	public string decryptLine(string line) {
		return _stringCrypt.Decrypt(line);
	}
}
