/*
 * Picks and runs one task from the table that TaskReader loads. GenerateRandomTask stores a
 * category and task index in VarManager. InitTask then builds the TaskController and TaskReward
 * for that entry, DoTask starts it, and EndGame decides whether it succeeded or failed and pays
 * the rewards. LoadTaskData must run before a task is generated. InitTask must run before DoTask,
 * ExitTask or EndGame, since those use the controller and data it sets.
 */
using UnityEngine;
using System;

public class TaskManager : Singleton<TaskManager>
{
	// generate task
	private TaskController _taskController;

	private SubjectData _taskData;
	private TaskReward _taskReward = new TaskReward();

	/// <summary>
	/// _completeTask reports success to callers. _endTask latches once the task has finished, so
	/// later EndGame calls return early without paying again.
	/// </summary>
	private bool _completeTask = false;
	private bool _endTask = false;

	private TaskReader _taskReader = new TaskReader();

	public TaskManager()
	{
	}

	// load
	public void LoadTaskData()
	{
		_taskReader.LoadExamData();
	}
	
	// random task
	public void GenerateRandomTask()
	{
		RandomTaskID();
		int schoolID = Singleton<VarManager>.Instance.GetVar<int>("TASK_CATEGORY_ID");
		int subjectID = Singleton<VarManager>.Instance.GetVar<int>("TASK_ID");
		InitTask(schoolID, subjectID);
	}
	
	/// <summary>
	/// Picks a random category, then a random index within it. If the index equals the stored
	/// TASK_ID and the category has more than one task, it steps once to the next index, wrapping
	/// round; with 4 tasks and a previous ID of 3, an index of 3 becomes 0. The previous ID is
	/// compared no matter which category it came from.
	/// </summary>
	public void RandomTaskID()
	{
		int prevID = Singleton<VarManager>.Instance.GetVar<int>("TASK_ID");
		int categoryCount = _taskReader.CategoryCount;
		int category = UnityEngine.Random.Range(0, categoryCount);
		int taskCount = _taskReader.TaskCount(category);
		int index = UnityEngine.Random.Range(0, taskCount);
		
		while (index == prevID && taskCount > 1) {
			index = (index + 1) % taskCount;
		}
		
		Singleton<VarManager>.Instance.SetVar<int>("TASK_CATEGORY_ID", category);
		Singleton<VarManager>.Instance.SetVar<int>("TASK_ID", index);
	}
	
	public void InitTask(int schoolID, int subjectID)
	{ 
		// The controller is added to this object once and reused for later tasks.
		if (_taskController == null) {
			_taskController = gameObject.AddComponent<TaskController>();
		}
		_taskData = _taskReader.GetSubject(schoolID, subjectID);
		_taskController.Init(_taskData);
		_taskReward.InitReward(_taskData.taskLevel);
		_iSubjectID = subjectID;
		
		Singleton<LogUtil>.Instance.SaveTaskInfo(_iSubjectID, false, _taskReward);
	}

	public void DoTask()
	{
		Singleton<GameManager>.Instance.gameType = GameType.TASK;
		_completeTask = false;
        _endTask = false;
		Singleton<HttpBusiness>.Instance.PostTaskInfo();
		_taskController.DoTask();
	}
	
	public void ExitTask()
	{
		_taskController.ExitTask();
	}
	
	public string TaskID
	{
		get {
			return _taskData.id;
		}
	}
	
	public string TaskName
	{
		get {
			return _taskData.subjectName;
		}
	}
	
	public string TaskContent
	{
		get {
			return _taskData.conditionText;
		}
	}
	
	public string TaskLevel
	{
		get {
			return _taskReward.levelText;
		}
	}
	
	public TaskReward TaskReward
	{
		get {
			return _taskReward;
		}
	}
	
	public bool CompleteTask()
	{
		return _completeTask;
	}
	
	private int _iSubjectID;
	
	public bool EndGame()
	{
		if (_endTask) {
			NELogger.TagLog("EndGame", "_endTask is true");
			return true;
		}
		
		// Success pays the level's Diamond count and the rolled item. It adds the sign coin bonus
		// only while TASK_TODAY_SIGN is unset, then sets that flag. Failed is checked afterwards,
		// so if both report true the task ends marked incomplete.
		if (_taskController.Successful()) {
		    _completeTask = true;
        	_endTask = true;
			
			Singleton<LogUtil>.Instance.SaveTaskInfo(_iSubjectID, true, _taskReward);
			
			Singleton<HttpBusiness>.Instance.PostTaskInfo();
			
			Singleton<VarManager>.Instance.AddToVar<int>("Diamond", _taskReward.reward1PotionCount);
			Singleton<VarManager>.Instance.AddToVar<int>(_taskReward.reward2VarName, _taskReward.reward2Count);
			Singleton<LogUtil>.Instance.SaveYuanbaoGainInfo("TaskReward", _taskReward.reward1PotionCount);																													
			Singleton<HttpBusiness>.Instance.PostYuanbaoGainInfo();
			Singleton<LogUtil>.Instance.SaveItemChangeInfo("TaskReward", _taskReward.reward2VarName, true);
			Singleton<HttpBusiness>.Instance.PostItemChangeInfo();
			
			bool hasSign = Singleton<VarManager>.Instance.GetVar<bool>("TASK_TODAY_SIGN");
			if (!hasSign) {
				Singleton<VarManager>.Instance.AddToVar<int>("Coins", _taskReward.realSignCoinReward);
				Singleton<VarManager>.Instance.SetVar<bool>("TASK_TODAY_SIGN", true);
				_taskReward.doingSignReward = true;
				
				Singleton<LogUtil>.Instance.SaveGoldChangeInfo("TaskReward", _taskReward.realSignCoinReward, Singleton<VarManager>.Instance.GetVar<int>("Coins"));
				Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();
			}
		}
		
        if(_taskController.Failed()) {
            _completeTask = false;
        	_endTask = true;
        }
        
        if (_endTask) {
        	Singleton<LogUtil>.Instance.SaveLevelInfo(false, false, false);
        	Singleton<HttpBusiness>.Instance.PostLevelInfo();
        }
        
        return _endTask;
	}
}

public class TaskVariableName
{
	public const string SCORE = "_score";
	public const string LEVEL = "_level";
	public const string PASS = "_pass";
}
