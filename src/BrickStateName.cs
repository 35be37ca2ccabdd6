/*
 * Brick state keys as string constants, each equal to its name, including two GOLDEN_TO_ keys.
 */
using UnityEngine;

public class BrickStateName
{
  public const string NORMAL = "NORMAL";
  public const string GOLDEN = "GOLDEN";
  public const string STABILIZE = "STABILIZE";
  public const string ICE = "ICE";

  public const string GOLDEN_TO_STABILIZE = "GOLDEN_TO_STABILIZE";
  public const string GOLDEN_TO_NONE = "GOLDEN_TO_NONE";
}
