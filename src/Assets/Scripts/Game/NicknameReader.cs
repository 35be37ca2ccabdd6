/*
 * Supplies a random short nickname from a list parsed from Nicknames.dat. The file is read and
 * parsed only on the first call that finds the list empty.
 */
using System;
using System.Collections.Generic; // needed for anything that uses List<>
using UnityEngine;

namespace Assets.Scripts.Game
{
	class NicknameReader
	{
		private const string _NICKNAMES_FILE = "Nicknames.dat";
		private const string _SAVE_NICKNAME_NAME = "nicknameArray";
		private List<string> _nicknameList = new List<string>();

		/// <summary>
		/// Reads the file through CommonReader, deserializes it as a JSON object of arrays, and
		/// appends each entry under the nicknameArray key to the list.
		/// </summary>
		private void LoadNicknameData() {
			string json = Util.CommonReader._ReadConfig(_NICKNAMES_FILE);
			Dictionary<string, Array> res =  JsonFx.Json.JsonReader.Deserialize<Dictionary<string, Array>>(json);
			
			Array nickNameArray =  res[_SAVE_NICKNAME_NAME];

			foreach( String nickname in nickNameArray) {
				_nicknameList.Add(nickname);
			}
		}

		public string pickANickname() {
			if (_nicknameList.Count == 0) {
				LoadNicknameData();
			}

			var random = new System.Random();
			string nickName;
			do {
				// The index runs from 1 to Count minus 1, so entry 0 is never picked, and any name
				// of 8 or more characters is drawn again.
				nickName = _nicknameList[random.Next(1, _nicknameList.Count)];
			}while(nickName.Length >= 8);
			return nickName;
		}
	}
}
