/*
 * Declares SubMenuPicker, a serializable ConstantPicker subclass that adds only a public
 * parameterless constructor.
 */
using UnityEngine;
using System;

[Serializable]
public class SubMenuPicker : ConstantPicker 
{
	public SubMenuPicker() {}
}
