/*
 * Holds mission text keys as string constants, each value equal to its name. A variant such as
 * REACH_HEIGHT_NO_ROTATE is its own key rather than REACH_HEIGHT combined with a flag.
 */
using UnityEngine;

public class MissionLanguageName
{

  public const string REACH_CHECKPOINT = "REACH_CHECKPOINT";
  public const string REACH_CHECKPOINT_NO_DROP = "REACH_CHECKPOINT_NO_DROP";
  public const string REACH_HEIGHT_NO_DROP = "REACH_HEIGHT_NO_DROP";
  public const string REACH_HEIGHT = "REACH_HEIGHT";
  public const string REACH_HEIGHT_NO_ROTATE = "REACH_HEIGHT_NO_ROTATE";
  public const string REACH_HEIGHT_NO_MAGIC = "REACH_HEIGHT_NO_MAGIC";
  /// <summary>
  /// BUILD_DISTANCE_TOTAL and EARN_COINS_TOTAL end in _TOTAL, while EARN_COINS_IN_GAME and
  /// USE_MINI_BASES_IN_1_GAME refer to a single game.
  /// </summary>
  public const string BUILD_DISTANCE_TOTAL = "BUILD_DISTANCE_TOTAL";
  public const string BUILD_TOWER_WITH_BRICKS = "BUILD_TOWER_WITH_BRICKS";
  public const string BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT = "BUILD_TOWER_WITH_BRICK_BEFORE_CHECKPOINT";
  public const string BUILD_TOWER_WITH_GOLDEN_BRICKS = "BUILD_TOWER_WITH_GOLDEN_BRICKS";
  public const string SURVIVE_ENEMIES = "SURVIVE_ENEMIES";
  public const string EARN_COINS_TOTAL = "EARN_COINS_TOTAL";
  public const string EARN_COINS_IN_GAME = "EARN_COINS_IN_GAME";
  public const string USE_MINI_BASES_IN_1_GAME = "USE_MINI_BASES_IN_1_GAME";
}
