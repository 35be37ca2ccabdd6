/*
 * Holds the audio keys as string constants, so callers refer to a named constant instead of typing
 * the key by hand. Every value equals its constant's name, so a key can be searched for by either
 * spelling. The members are const, so their values are copied into the calling code when it is
 * compiled, and changing one means rebuilding everything that uses it. The keys fall into MUSIC_
 * keys, SFX_ effects, SPEECH_ voice lines and a few _BGM keys at the end.
 */
using UnityEngine;

public class AudioName
{
  /// <summary>
  /// The two MUSIC_ keys are the only ones with that prefix; the background keys at the end use a
  /// _BGM suffix instead, so a search on MUSIC_ alone misses them.
  /// </summary>
  public const string MUSIC_GAME = "MUSIC_GAME";
  public const string MUSIC_MENU = "MUSIC_MENU";
  /// <summary>
  /// SFX_BRICK_PLACED and SFX_BRICK_PLACED_HEAVY are two separate keys, not one key with a
  /// modifier, and a caller picks between them by name.
  /// </summary>
  public const string SFX_BRICK_PLACED = "SFX_BRICK_PLACED";
	public const string SFX_BRICK_PLACED_HEAVY = "SFX_BRICK_PLACED_HEAVY";
  /// <summary>
  /// The four coin keys differ only by a trailing digit from 1 to 4, with no SFX_COIN_0 or
  /// SFX_COIN_5, so any key built from a number has to keep that number within 1 to 4.
  /// </summary>
  public const string SFX_COIN_1 = "SFX_COIN_1";
  public const string SFX_COIN_2 = "SFX_COIN_2";
  public const string SFX_COIN_3 = "SFX_COIN_3";
  public const string SFX_COIN_4 = "SFX_COIN_4";
  public const string SFX_BRICK_LOSE = "SFX_BRICK_LOSE";
  public const string SFX_SPAWN = "SFX_SPAWN";
  /// <summary>
  /// Spell and lightning casts each come as a LEVEL_1 and a LEVEL_2 key; neither has a LEVEL_3 key.
  /// </summary>
  public const string SFX_CAST_SPELL_LEVEL_1 = "SFX_CAST_SPELL_LEVEL_1";
  public const string SFX_CAST_SPELL_LEVEL_2 = "SFX_CAST_SPELL_LEVEL_2";
  public const string SFX_CAST_LIGHTNING_LEVEL_1 = "SFX_CAST_LIGHTNING_LEVEL_1";
  public const string SFX_CAST_LIGHTNING_LEVEL_2 = "SFX_CAST_LIGHTNING_LEVEL_2";
  public const string SFX_PICKUP_SPELL = "SFX_PICKUP_SPELL";
  public const string SFX_SOLIDIFY = "SFX_SOLIDIFY";
  public const string SFX_ADD_LIFE = "SFX_ADD_LIFE";
  public const string SFX_FINISH_TOWER = "SFX_FINISH_TOWER";
  public const string SFX_DRUMROLL = "SFX_DRUMROLL";
  public const string SFX_PLACE_ROOF = "SFX_PLACE_ROOF";
  public const string SFX_SLIDE = "SFX_SLIDE";
  /// <summary>
  /// SFX_PLACE_ROOF_02 carries a zero-padded suffix, while the plain SFX_PLACE_ROOF carries none;
  /// they are distinct keys.
  /// </summary>
  public const string SFX_PLACE_ROOF_02 = "SFX_PLACE_ROOF_02";
  public const string SFX_SWOOSH = "SFX_SWOOSH";
  public const string SFX_COIN_LOOP = "SFX_COIN_LOOP";
  public const string SFX_DARK_MAGIC = "SFX_DARK_MAGIC";
  public const string SFX_RUMBLE = "SFX_RUMBLE";
  public const string SFX_BIRD_01 = "SFX_BIRD_01";
  public const string SFX_BIRD_02 = "SFX_BIRD_02";
  public const string SFX_ROTATE_BRICK = "SFX_ROTATE_BRICK";
  public const string SFX_DRAG_BRICK = "SFX_DRAG_BRICK";
  public const string SFX_SCORE_LOOP = "SFX_SCORE_LOOP";
  public const string SFX_SCORE_TAIL = "SFX_SCORE_TAIL";
  public const string SFX_PHOTO = "SFX_PHOTO";
	public const string SFX_START_GAME = "SFX_START_GAME";
	public const string SFX_FIREWORKS = "SFX_FIREWORKS";
	public const string SFX_UI_BUTTON_DOWN = "SFX_UI_BUTTON_DOWN";
	public const string SFX_UI_PURCHASE = "SFX_UI_PURCHASE";
	public const string SFX_UI_MISSION_COMPLETE = "SFX_UI_MISSION_COMPLETE";
	public const string SFX_UI_EARN_STAR = "SFX_UI_EARN_STAR";
	public const string SFX_UI_TAP = "SFX_UI_TAP";
	public const string SFX_UI_ERROR = "SFX_UI_ERROR";
	public const string SFX_UI_BEEP = "SFX_UI_BEEP";
	public const string SFX_EQUIP = "SFX_EQUIP";
	public const string SFX_MANA_DEPLETED = "SFX_MANA_DEPLETED";
	public const string SFX_MANA_REFILL = "SFX_MANA_REFILL";

  /// <summary>
  /// Only 03, 06, 08, 10 and 12 exist for enemy cast lines, so a key such as SPEECH_ENEMY_CAST_04
  /// has no constant.
  /// </summary>
  public const string SPEECH_ENEMY_CAST_03 = "SPEECH_ENEMY_CAST_03";
  public const string SPEECH_ENEMY_CAST_06 = "SPEECH_ENEMY_CAST_06";
  public const string SPEECH_ENEMY_CAST_08 = "SPEECH_ENEMY_CAST_08";
  public const string SPEECH_ENEMY_CAST_10 = "SPEECH_ENEMY_CAST_10";
  public const string SPEECH_ENEMY_CAST_12 = "SPEECH_ENEMY_CAST_12";

  /// <summary>
  /// Enemy intro lines start at 03 and run to 05, with no 01 or 02.
  /// </summary>
  public const string SPEECH_ENEMY_INTRO_03 = "SPEECH_ENEMY_INTRO_03";
  public const string SPEECH_ENEMY_INTRO_04 = "SPEECH_ENEMY_INTRO_04";
  public const string SPEECH_ENEMY_INTRO_05 = "SPEECH_ENEMY_INTRO_05";

  /// <summary>
  /// Enemy laugh lines skip 03: only 01, 02, 04 and 05 exist.
  /// </summary>
  public const string SPEECH_ENEMY_LAUGH_01 = "SPEECH_ENEMY_LAUGH_01";
  public const string SPEECH_ENEMY_LAUGH_02 = "SPEECH_ENEMY_LAUGH_02";
  public const string SPEECH_ENEMY_LAUGH_04 = "SPEECH_ENEMY_LAUGH_04";
  public const string SPEECH_ENEMY_LAUGH_05 = "SPEECH_ENEMY_LAUGH_05";

  /// <summary>
  /// These three spell lines use the unpadded digits 1 to 3, unlike the zero-padded suffixes of the
  /// other SPEECH_ groups.
  /// </summary>
  public const string SPEECH_CAST_SPELL_1 = "SPEECH_CAST_SPELL_1";
  public const string SPEECH_CAST_SPELL_2 = "SPEECH_CAST_SPELL_2";
  public const string SPEECH_CAST_SPELL_3 = "SPEECH_CAST_SPELL_3";
  /// <summary>
  /// SPEECH_WIZARD_HELLO without a number is its own key, next to the numbered 01, 04 and 05
  /// variants.
  /// </summary>
  public const string SPEECH_WIZARD_HELLO = "SPEECH_WIZARD_HELLO";
  public const string SPEECH_WIZARD_HELLO_01 = "SPEECH_WIZARD_HELLO_01";
  public const string SPEECH_WIZARD_HELLO_04 = "SPEECH_WIZARD_HELLO_04";
  public const string SPEECH_WIZARD_HELLO_05 = "SPEECH_WIZARD_HELLO_05";
  public const string SPEECH_WIZARD_YAY_02 = "SPEECH_WIZARD_YAY_02";
  public const string SPEECH_WIZARD_YAY_05 = "SPEECH_WIZARD_YAY_05";
  public const string SPEECH_WIZARD_YAY_07 = "SPEECH_WIZARD_YAY_07";
  public const string SPEECH_WIZARD_YAY_08 = "SPEECH_WIZARD_YAY_08";
  public const string SPEECH_WIZARD_YAY_09 = "SPEECH_WIZARD_YAY_09";

  /// <summary>
  /// Teacher lines are the only speech group that starts at 01 and runs without gaps, through 10.
  /// </summary>
  public const string SPEECH_TEACHER_01 = "SPEECH_TEACHER_01";
  public const string SPEECH_TEACHER_02 = "SPEECH_TEACHER_02";
  public const string SPEECH_TEACHER_03 = "SPEECH_TEACHER_03";
  public const string SPEECH_TEACHER_04 = "SPEECH_TEACHER_04";
  public const string SPEECH_TEACHER_05 = "SPEECH_TEACHER_05";
  public const string SPEECH_TEACHER_06 = "SPEECH_TEACHER_06";
  public const string SPEECH_TEACHER_07 = "SPEECH_TEACHER_07";
  public const string SPEECH_TEACHER_08 = "SPEECH_TEACHER_08";
  public const string SPEECH_TEACHER_09 = "SPEECH_TEACHER_09";
  public const string SPEECH_TEACHER_10 = "SPEECH_TEACHER_10";



  public const string SPEECH_ZAPPED = "SPEECH_ZAPPED";
	public const string SPEECH_WIZARD_CAST_02 = "SPEECH_WIZARD_CAST_02";
	public const string SPEECH_WIZARD_CAST_03 = "SPEECH_WIZARD_CAST_03";
	public const string SPEECH_WIZARD_CAST_04 = "SPEECH_WIZARD_CAST_04";
	public const string SPEECH_WIZARD_CAST_06 = "SPEECH_WIZARD_CAST_06";
	public const string SPEECH_WIZARD_CAST_08 = "SPEECH_WIZARD_CAST_08";
	/// <summary>
	/// These four background keys end in _BGM rather than starting with MUSIC_ like the first two
	/// keys.
	/// </summary>
	public const string REWARD_STAGE_BGM = "REWARD_STAGE_BGM";
	public const string TERMINATION_STATE_BGM = "TERMINATION_STATE_BGM";
	public const string SPECIAL_STAGE_BGM = "SPECIAL_STAGE_BGM";
	public const string WIND_STAGE_BGM = "WIND_STAGE_BGM";
}
