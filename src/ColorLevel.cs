/*
 * Holds one tower level's named colors in a dictionary; adding an existing name replaces its
 * color, and GetColor throws KeyNotFoundException for a name never added.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorLevel : DataItem {
	private Dictionary<string, Color> _colors;
	
	public ColorLevel(string towerLevelIn) : base(towerLevelIn) {
		_colors = new Dictionary<string, Color>();
	}
	
	public void AddColor(string colorName, Color color) {
		_colors[colorName] = color;
	}
	
	public bool HasColor(string colorName) {
		return _colors.ContainsKey(colorName);
	}
	
	public Color GetColor(string colorName) {
		return _colors[colorName];
	}
}
