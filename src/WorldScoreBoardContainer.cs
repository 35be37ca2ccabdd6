using UnityEngine;

/// <summary>
/// Shows the best score of the world at the (rounded) index.
/// </summary>
public class WorldScoreBoardContainer : MonoBehaviour {
	private float _worldIndex;

	public float worldIndex {
		get { return _worldIndex; }
		set {
			_worldIndex = value;
			string worldName = Singleton<WorldManager>.Instance.worldNames[Mathf.RoundToInt(_worldIndex)];
			GetComponentsInChildren<UILabel>(true)[0].text = ((int)Singleton<VarManager>.Instance.GetVar<float>(worldName + "Score_MaxOverall")).ToString();
		}
	}
}
