/// <summary>
/// Builds the "Stats" group: quality and rate-us entries, then a statistics table framed by top and
/// bottom data rows, then a reset entry. Each StatisticsItem names the stat it shows, and only play
/// time gets a formatter.
/// </summary>
public class InitStatisticsMenuCommand : AbstractCommand {
	public InitStatisticsMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		// Striping flag handed to each table row and flipped after it. The seven fixed rows take
		// true, false, true, false, true, false, true, so the first power-up row gets false.
		bool isEvenItem = true;
		MenuGroup statsGroup = new MenuGroup("Stats", -1);
		statsGroup.AddMenuItem(new MenuDivider("Quality", "BlueDivider"));
		statsGroup.AddMenuItem(new ShopItem("Quality", "Quality"));
		statsGroup.AddMenuItem(new MenuDivider("ZenvaLor", "RedDivider"));
		statsGroup.AddMenuItem(new ShopItem("RateUs", "RateUs"));
		statsGroup.AddMenuItem(new MenuDivider("STATISTICS", "GreenDivider"));
		statsGroup.AddMenuItem(new DataItem("StatisticsTop"));
		statsGroup.AddMenuItem(new StatisticsItem("Score_MaxOverall", "StatisticsItem", null, isEvenItem));
		isEvenItem = !isEvenItem;
		statsGroup.AddMenuItem(new StatisticsItem("GamesPlayed_Total", "StatisticsItem", null, isEvenItem));
		isEvenItem = !isEvenItem;
		statsGroup.AddMenuItem(new StatisticsItem("Score_Total", "StatisticsItem", null, isEvenItem));
		isEvenItem = !isEvenItem;
		statsGroup.AddMenuItem(new StatisticsItem("TimePlayed_Total", "StatisticsItem", new TimeFormatter(), isEvenItem));
		isEvenItem = !isEvenItem;
		// This row is built from two stat names, total coins earned and coins earned for level-up.
		statsGroup.AddMenuItem(new StatisticsAdditionItem("CoinsEarned_Total", "CoinsEarnedForLevelUp", "StatisticsItem", null, isEvenItem));
		isEvenItem = !isEvenItem;
		statsGroup.AddMenuItem(new StatisticsItem("CoinsSpent", "StatisticsItem", null, isEvenItem));
		isEvenItem = !isEvenItem;
		statsGroup.AddMenuItem(new StatisticsItem("MissionsCompleted_Total", "StatisticsItem", null, isEvenItem));
		isEvenItem = !isEvenItem;
		foreach (PowerUp powerUp in Singleton<PowerUpManager>.Instance.powerUps) {
			// Instant power-ups get no row and do not flip the flag, so the stripes stay unbroken.
			// A kept power-up with id X shows the stat X_Count_Total.
			if (!powerUp.instant) {
				statsGroup.AddMenuItem(new StatisticsItem(powerUp.id + "_Count_Total", "StatisticsItem", null, isEvenItem));
				isEvenItem = !isEvenItem;
			}
		}
		statsGroup.AddMenuItem(new DataItem("StatisticsBottom"));
		statsGroup.AddMenuItem(new MenuDivider("RESET", "RedDivider"));
		statsGroup.AddMenuItem(new ShopItem("RESET", "StatisticsReset"));
		Singleton<MenuManager>.Instance.AddMenuGroup(statsGroup);
	}
}
