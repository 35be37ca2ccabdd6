using System;

using UnityEngine;
using UnityEngine.Serialization;

/// <summary>	Values that represent the types of tk2dTileFlags . </summary>
[Flags]
public enum tk2dTileFlags
{
	None = 0,
	/// <summary>
	/// Bits 24, 25 and 26; combine with | and test with &amp;.
	/// </summary>
	FlipX = 0x1000000,
	FlipY = 0x2000000,
	Rot90 = 0x4000000,
}
