/*
 * Builds Unity Colors from packed hex integers: fromHex reads 0xRRGGBB with alpha fixed at 1,
 * fromHex32 reads 0xRRGGBBAA. Each 8-bit channel is divided by 255.
 */
using UnityEngine;

/// <summary>
/// 为了修复NGUI上Color类型不支持RGBA HEX和RGB HEX的问题
/// </summary>
public class ColorUtil
{
	public static Color fromHex(uint color)
	{
		uint r = (color >> 16) & 0xFF;
		uint g = (color >> 8) & 0xFF;
		uint b = (color >> 0) & 0xFF;

		return new Color(r / 255.0f, g / 255.0f, b / 255.0f, 1.0f);
	}

	public static Color fromHex32(uint color)
	{
		uint r = (color >> 24) & 0xFF;
		uint g = (color >> 16) & 0xFF;
		uint b = (color >> 8) & 0xFF;
		uint a = (color >> 0) & 0xFF;
		
		return new Color(r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
	}
}
