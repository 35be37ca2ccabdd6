/*
 * Keeps an ordered list of ColorLevel entries, indexed by tower level, and answers color lookups
 * for a level, clamping out-of-range levels to the first or last entry; ColorName defines the keys
 * used for those lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorManager : Singleton<ColorManager> {
	private List<ColorLevel> _colorLevels = new List<ColorLevel>();
	
	void Awake() {
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public void AddColorLevel(ColorLevel colorLevel) {
		_colorLevels.Add(colorLevel);		
	}
	
	public Color GetColorForLevel(int level, string colorName) {
		// With 4 levels, level 7 reads entry 3 and level -2 reads entry 0; at least one level must
		// be added first, or the index becomes -1 and indexing throws.
		if (level >= _colorLevels.Count) {
			level = _colorLevels.Count - 1;
		} else if (level < 0) {
			level = 0;
		}
		return _colorLevels[level].GetColor(colorName);
	}
	
	public bool HasColorForLevel(int level, string colorName) {
		if (level >= _colorLevels.Count) {
			level = _colorLevels.Count - 1;
		} else if (level < 0) {
			level = 0;
		}
		return _colorLevels[level].HasColor(colorName);
	}
}

public class ColorName {
	public const string BACKGROUND_BOTTOM = "BACKGROUND_BOTTOM";
	public const string BACKGROUND_TOP = "BACKGROUND_TOP";
	public const string CLOUD_FRONT = "CLOUD_FRONT";
	public const string CLOUD_BACK = "CLOUD_BACK";
	public const string BRICK_BEAM = "BRICK_BEAM";
	public const string CHECKPOINT = "CHECKPOINT";
	public const string SUNRAYS = "SUNRAYS";
	public const string FRIEND_SCORES = "FRIEND_SCORES";
}
