/*
 * Lists outfit identifiers as string constants; every value is its field name prefixed with
 * OUTFIT_.
 */
using UnityEngine;

public class OutfitName  
{
	public const string DEFAULT = "OUTFIT_DEFAULT";
	public const string FEMALE = "OUTFIT_FEMALE";
	public const string DUTCH = "OUTFIT_DUTCH";
	public const string PRO = "OUTFIT_PRO";
	public const string LEPRECHAUN = "OUTFIT_LEPRECHAUN";
	public const string LEGENDARY = "OUTFIT_LEGENDARY";
	public const string SMOKING = "OUTFIT_SMOKING";
}
