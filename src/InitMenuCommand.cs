/*
 * Builds the shop, missions, statistics, staff, wardrobe, DranoTro and insufficient-coins menus by
 * running their commands one after another in this order.
 */
using UnityEngine;

public class InitMenuCommand : AbstractCommand {
	public InitMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		new InitShopCommand().Execute();
		new InitMissionMenuCommand().Execute();
		new InitStatisticsMenuCommand().Execute();
		new InitStaffsMenuCommand().Execute();
		new InitWardrobeMenuCommand().Execute();
		new InitDranoTroMenuCommand().Execute();
		new InitInsufficientCoinsMenuCommand().Execute();
	}
}
