using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a world's diploma: one star per brick of the current level, locked until earned, and the
/// seal once a level of the world is completed.
/// </summary>
public class DiplomaRenderer : MenuItemRenderer {
	private const float _STAR_SPACING = 45;

	private GameObject _seal;
	private GameObject _starContainer;
	private List<GameObject> _stars = new List<GameObject>();

	public bool sealVisible {
		get { return Singleton<VarManager>.Instance.GetVar<int>(diplomaItem.worldId) >= 1; }
	}

	protected override void _Init() {
		base._Init();
		_seal = WBTools.FindChildByName(gameObject, "Seal");
		_starContainer = WBTools.FindChildByName(gameObject, "StarContainer");
	}

	/// <summary>
	/// After the final level the stars of that level stay shown, all earned.
	/// </summary>
	public override void SetData(DataItem item) {
		_seal.SetActive(sealVisible);

		foreach (GameObject star in _stars) {
			Destroy(star);
		}
		_stars.Clear();

		World world = Singleton<WorldManager>.Instance.GetWorldByName(diplomaItem.worldId);
		WorldLevel level = world.finalLevelCompleted ? world.previousLevel : world.currentLevel;
		if (level == null) {
			return;
		}
		int earned = Singleton<VarManager>.Instance.GetVar<int>(world.id + "BricksEarned") - level.startValue;
		float offsetX = -(level.levelValue - 1) * _STAR_SPACING / 2;
		for (int i = 0; i < level.levelValue; i++) {
			GameObject starGo = NGUITools.AddChild(_starContainer, Singleton<ResourceManager>.Instance.GetByName("STAR"));
			starGo.transform.localPosition = new Vector3(i * _STAR_SPACING + offsetX, 0, 0);
			starGo.GetComponent<Star>().locked = i >= earned;
			_stars.Add(starGo);
		}
	}

	private DiplomaItem diplomaItem {
		get { return _menuItem as DiplomaItem; }
	}
}
