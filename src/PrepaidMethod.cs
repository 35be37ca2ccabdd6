/*
 * Constant holders for prepaid purchases. PrepaidChannel and PrepaidMethod each define only an
 * Unknown string, and PrepaidGetItemID gives items integer IDs, with None as 0.
 */
using UnityEngine;

public class PrepaidChannel
{

    public const string Unknown = "Unknown";
}

public class PrepaidMethod
{
    public const string Unknown = "Unknown";
}

public class PrepaidGetItemID
{
    public const int None = 0;
    public const int StaffFeathered = 301;
    public const int OutfitLerechaun = 302;             // 身体套装
    public const int HatLerechaun = 303;                // 头套套装
    public const int MaskLerechaun = 304;               // 脸套
    public const int ItemDoubleCoin = 101;              // 金币翻倍
    public const int ItemNewPlayerPresent = 201;        // 新手礼包
    /// <summary>
    /// The packs are numbered in reverse: ItemCoin0 is 404 and ItemCoin3 is 401, and the diamonds
    /// run the same way from 504 down to 501.
    /// </summary>
    public const int ItemCoin0 = 404;                   // 金币礼包
    public const int ItemCoin1 = 403;
    public const int ItemCoin2 = 402;
    public const int ItemCoin3 = 401;
    public const int ItemDiamond0 = 504;
    public const int ItemDiamond1 = 503;
    public const int ItemDiamond2 = 502;
    public const int ItemDiamond3 = 501;
}
