/// <summary>
/// Asks InAppPurchaseManager to load its data only if it exists and has an implementation; SUCCESS
/// is reported in both cases.
/// </summary>
public class LoadInAppPurchasesCommand : AbstractCommand {
	public LoadInAppPurchasesCommand() : base(null, null) {
	}

	public override void Execute() {
		if (Singleton<InAppPurchaseManager>.exists && Singleton<InAppPurchaseManager>.Instance.implementation != null) {
			Singleton<InAppPurchaseManager>.Instance.LoadData();
		}
		base._CommandDone(AbstractCommand.SUCCESS, null);
	}
}
