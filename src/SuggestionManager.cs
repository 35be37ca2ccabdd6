using System.Collections.Generic;

/// <summary>
/// Keeps the pool of tips, each with the weight it is drawn with.
/// </summary>
public class SuggestionManager : Singleton<SuggestionManager>
{
	private List<Suggestion> _tips = new List<Suggestion>();
	private List<float> _tipWeights = new List<float>();

	private void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Empties the pool.
	/// </summary>
	public void Initialize()
	{
		_tips.Clear();
		_tipWeights.Clear();
	}

	public void AddTip(Suggestion tip, float weight)
	{
		_tips.Add(tip);
		_tipWeights.Add(weight);
	}
}
