/// <summary>
/// A tip for the suggestion popup. Its texts are the language entries under its id (id + "_TITLE",
/// id + "_DESCRIPTION") and its picture the resource id + "_IMAGE"; it applies once all its targets
/// are met (at once with none).
/// </summary>
public class Suggestion
{
	private string _id;
	private Objective _objective;

	public Suggestion(string idIn, ObjectiveTarget[] targets)
	{
		_id = idIn;
		_objective = new Objective(idIn, true);
		foreach (ObjectiveTarget target in targets)
		{
			_objective.AddTarget(target);
		}
	}

	public string id
	{
		get { return _GetId(); }
	}

	public bool isAvailable
	{
		get { return _objective.isCompleted; }
	}

	/// <summary>
	/// Empty for a plain tip, which the popup then shows without a name.
	/// </summary>
	public virtual string name
	{
		get { return string.Empty; }
	}

	public string title
	{
		get { return Singleton<LanguageManager>.Instance.GetById(id + "_TITLE"); }
	}

	public string description
	{
		get { return Singleton<LanguageManager>.Instance.GetById(id + "_DESCRIPTION"); }
	}

	public string imageResourceName
	{
		get { return id + "_IMAGE"; }
	}

	protected virtual string _GetId()
	{
		return _id;
	}
}
