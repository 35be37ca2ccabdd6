using UnityEngine;

/// <summary>
/// Gives the ad, offer wall and cross-promotion managers their implementations and starts them; the
/// offer wall opens on FREE_COINS and the cross-promotion on MORE_GAMES.
/// </summary>
public class InitContentCommand : AbstractCommand
{
	public InitContentCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		LocalAdManager adManager = new GameObject("LocalAdManager").AddComponent<LocalAdManager>();
		Singleton<AdManager>.Instance.AddImplementation(adManager);
		Singleton<AdManager>.Instance.AddBannerImplementation(adManager);
		Singleton<AdManager>.Instance.Initialize();

		Singleton<OfferWallManager>.Instance.AddImplementation(new GameObject("LocalOfferWallManager").AddComponent<LocalOfferWallManager>());
		Singleton<OfferWallManager>.Instance.Initialize();
		Singleton<OfferWallManager>.Instance.RegisterShowOfferWallEvent(GameEvent.FREE_COINS);

		Singleton<CrossPromotionManager>.Instance.AddImplementation(new GameObject("LocalCrossPromotionManager").AddComponent<LocalCrossPromotionManager>());
		Singleton<CrossPromotionManager>.Instance.Initialize();
		Singleton<CrossPromotionManager>.Instance.RegisterShowCrossPromotionEvent(GameEvent.MORE_GAMES);

		_CommandDone(SUCCESS, null);
	}
}
