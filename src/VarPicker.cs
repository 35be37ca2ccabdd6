/*
 * A picker whose only change from ConstantPicker is its editor label.
 */
using System;
using UnityEngine;

[Serializable]
public class VarPicker : ConstantPicker
{
	public VarPicker()
	{
		editorName = "Var Name";
	}
}
