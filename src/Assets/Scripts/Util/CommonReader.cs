/*
 * Loads a text config file from the app's packaged assets through WWW, waiting in a loop until the
 * request is done. It returns the text with its first character dropped and CRLF turned into LF,
 * or null when nothing comes back.
 */
namespace Assets.Scripts.Util
{
	using UnityEngine;
	using System.IO;
	
	class CommonReader
	{
		private static string _appPath = "jar:file://" + Application.dataPath + "!/assets/";
		
		public static string _ReadConfig(string fileName)
		{			
			return loadConfigForEditorOrAndroid(fileName, true);
		}

		private static string loadConfigForEditorOrAndroid(string fileName, bool isAndroid)
		{
			string path = "file://" + _appPath + fileName;
			if(isAndroid)
			{
				path = _appPath + fileName;
			}
			
			WWW www = new WWW(path);
			while (!www.isDone) { }
			string text = www.text;
			if(text == null || text.Length == 0)
			{
				Debug.Log("config file:" + _appPath + fileName + " not found");
				return null;
			}
			text = text.Substring(1);
			text = text.Replace("\r\n", "\n");
			return text;
		}
		
		private static string loadConfigForIOS(string fileName)
		{
			string path = _appPath + fileName;
			string returnString = string.Empty;
			
			try
			{
				returnString = File.ReadAllText(path);
			}
			catch
			{
				return null;
			}
			return returnString;	
		}
	}
}
