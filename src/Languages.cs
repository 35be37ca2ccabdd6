/*
 * Lowercase two-letter language codes as ten string constants, for example NL holds "nl" and JP
 * holds "jp".
 */
using UnityEngine;

public class Languages
{
	public const string NL = "nl";
	public const string EN = "en";
	public const string FR = "fr";
	public const string IT = "it";
	public const string PT = "pt";
	public const string DE = "de";
	public const string ES = "es";
	public const string JP = "jp";
	public const string CH = "ch";
	public const string RU = "ru";
}
