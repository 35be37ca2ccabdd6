/*
 * Holds one brace-delimited token, {BRICK_LIMIT}, as a string constant.
 */
using UnityEngine;

public class NEXmlName
{
	public const string BRICK_LIMIT = "{BRICK_LIMIT}";
}
