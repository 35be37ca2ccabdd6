/*
 * Loads task definitions from a JSON config fetched through WWW and keeps them as a list of
 * categories, each a list of SubjectData. LoadExamData walks taskArray and reads each entry's
 * common fields and optional config strings. It then fills the win-condition fields and the
 * formatted conditionText according to the subject type. Callers index the resulting table by
 * category and task through CategoryCount, TaskCount, GetSubject and SetSubjectList.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using JsonFx.Json;

public class TaskReader
{
	private const string _STASK_CONFIG_FILE = "TaskConfig.json";
	private const string _SAVE_TASK_CATEGORY_NAME = "task_category_";
	private const string _SAVE_TASK_NAME = "task";
	
	private string _appPath = "jar:file://" + Application.dataPath + "!/assets/";
	
	/// <summary>
	/// The outer index is the category (schoolID) and the inner one the task position, both in JSON
	/// order.
	/// </summary>
	List<List<SubjectData>> _subjectList = new List<List<SubjectData>>();
	
	public TaskReader()
	{
	}
	
	public int CategoryCount
	{
		get {
			return _subjectList.Count;
		}
	}
	
	public int TaskCount(int schoolID)
	{
		return _subjectList[schoolID].Count;
	}
	
	public void LoadExamData()
	{
		
		string json = _ReadConfig(_STASK_CONFIG_FILE);
		Dictionary<string, Array> dataDict = JsonReader.Deserialize<Dictionary<string, Array>>(json);
		Array schoolArray = dataDict["taskArray"];
		int schoolID = 0;
		// Each category object is looked up under a key built from its position. For example, the
		// third category must hold its tasks under "task_category_2", and its tasks get the ids
		// "task_category_2_task0", "task_category_2_task1" and so on.
		foreach (Dictionary<string, object> schoolDict in schoolArray) {
			_subjectList.Add(new List<SubjectData>());
			string schoolKey = _SAVE_TASK_CATEGORY_NAME + schoolID;
			Array chapterArray = (Array)schoolDict[schoolKey];
			int topicIndex = 0;
			foreach (Dictionary<string, object> subDict in chapterArray) {
				string topicKey = schoolKey + "_" + _SAVE_TASK_NAME + topicIndex;
				SubjectData subjectdata = new SubjectData(topicKey);
				subjectdata.taskLevel = (int)subDict["taskLevel"];
				subjectdata.subjectType = (SubjectType)(int)subDict["subjectType"];
				subjectdata.subjectName = (string)subDict["subjectName"];
				
				subjectdata.enemyConfig = _GetConfig<string>(subDict, "enemyConfig", string.Empty);
				subjectdata.windConfig = _GetConfig<string>(subDict, "windConfig", string.Empty);
				subjectdata.magicConfig = _GetConfig<string>(subDict, "magicConfig", string.Empty);
				subjectdata.brickSpeedConfig = _GetConfig<string>(subDict, "brickSpeedConfig", string.Empty);
				
				_SetSubjectCondition(subjectdata, subDict);
				
				subjectdata.houseName = "CASTLE";
				_subjectList[schoolID].Add(subjectdata);
				topicIndex ++;
			}
			schoolID ++;
		}
	}
	
	/// <summary>
	/// Returns the stored value cast to T, or defaultValue when the key is absent.
	/// </summary>
	private T _GetConfig<T>(Dictionary<string, object> dict, string key, T defaultValue)
	{
		if (dict.ContainsKey(key)) {
			return (T)dict[key];
		}
		return defaultValue;
	}
	
	private void _SetSubjectCondition(SubjectData subject, Dictionary<string, object> subDict)
	{
		// For the height-based types, {0} in the text is the brick or life limit and {1} is
		// sucHeight times ten, so a sucHeight of 3 shows as 30. TIME uses timeLimit and sucBrick
		// instead. Any type not listed leaves conditionText unset.
		switch (subject.subjectType) {
			case SubjectType.MEDUSA:
				subject.medusa = (int)subDict["medusa"];
				subject.sucHeight = (int)subDict["sucHeight"];
				subject.brickLimit = (int)subDict["brickLimit"];
				subject.conditionText = String.Format((string)subDict["conditionText"], subject.brickLimit, (int)(subject.sucHeight * 10));
				break;
			
			case SubjectType.SPEED:
				subject.speedArray = (string)subDict["speedArray"];
				subject.timeArray = (string)subDict["timeArray"];
				subject.sucHeight = (int)subDict["sucHeight"];
				subject.brickLimit = (int)subDict["brickLimit"];
				subject.conditionText = String.Format((string)subDict["conditionText"], subject.brickLimit, (int)(subject.sucHeight * 10));
				break;
				 
			case SubjectType.BRICK:
				subject.sucHeight = (int)subDict["sucHeight"];
				subject.brickLimit = (int)subDict["brickLimit"];
				subject.conditionText = String.Format((string)subDict["conditionText"], subject.brickLimit, (int)(subject.sucHeight * 10));
				break;
				
			case SubjectType.LIFE:
				subject.sucHeight = (int)subDict["sucHeight"];
				subject.lifeLimit = (int)subDict["lifeLimit"];
				subject.conditionText = String.Format((string)subDict["conditionText"], subject.lifeLimit, (int)(subject.sucHeight * 10));
				break;
				 
			case SubjectType.TIME:
				subject.sucBrick = (int)subDict["sucBrick"];
				subject.timeLimit = (int)subDict["timeLimit"];
				subject.conditionText = String.Format((string)subDict["conditionText"], subject.timeLimit, subject.sucBrick);
				break;
				
			case SubjectType.MULTI_BRICK:
				subject.sucHeight = (int)subDict["sucHeight"];
				subject.brickLimit = (int)subDict["brickLimit"];
				subject.conditionText = String.Format((string)subDict["conditionText"], subject.brickLimit, (int)(subject.sucHeight * 10));
				break;
		}
	}
	
	/// <summary>
	/// Appends the category's tasks to the caller's list without clearing it first.
	/// </summary>
	public void SetSubjectList(int schoolID, List<SubjectData> subDataList)
	{
		for (int i = 0; i < _subjectList[schoolID].Count; i++) {
			subDataList.Add(_subjectList[schoolID][i]);
		}
	}
	
	public SubjectData GetSubject(int schoolID, int subjectID)
	{
		// Only upper bounds are checked; an index past the end logs a warning and returns null.
		if (schoolID < _subjectList.Count && 
			subjectID < _subjectList[schoolID].Count) {
			return _subjectList[schoolID][subjectID];
		} else {
			Debug.LogWarning("schoolID | subjectID ERROR");
			return null;
		}
	}
	
	private string _ReadConfig(string fileName)
	{
		return loadConfigForEditorOrAndroid(fileName, true);
	}
	
	private string loadConfigForEditorOrAndroid(string fileName, bool isAndroid)
	{
		string path = "file://" + _appPath + fileName;
		if (isAndroid) {
			path = _appPath + fileName;
		}
		WWW www = new WWW(path);
		
		while(!www.isDone){
		}
		
		string fileStr = www.text;
		
		// An empty or missing response logs and returns null, which LoadExamData hands straight to
		// the JSON reader.
		if(fileStr == null || fileStr.Length == 0){
			Debug.Log("config file:" + _appPath + fileName + " not found");
			return null;
		}
		
        // Drops the first character of the text and turns CRLF line endings into LF.
        fileStr = fileStr.Substring(1);
        fileStr = fileStr.Replace("\r\n", "\n");
		
		return fileStr;
	}
	
	private string loadConfigForIOS(string fileName)
	{
		string path = _appPath + fileName;
		string code = string.Empty;
		try {
			code = File.ReadAllText(path);
		} catch {
			return null;
		}
		return code;
	}
}
