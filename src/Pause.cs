/*
 * Pause popup. On opening it sets the state to PAUSE, fills the sub-menu with the current world's
 * missions, fits the scroll background to the table and may show a banner ad. The table's
 * onReposition event re-runs the fit whenever its layout changes. _Cleanup unsubscribes from that
 * event, and closing hides the ad under the same condition used to show it.
 */
using System;
using UnityEngine;

public class Pause : BasePopup
{
	string _prevState;
	const float _TABLE_MARGIN = 80;
	const float _TABLE_MARGIN_DIPLOMA = 38;
	private GameObject _background;
	private UISprite _backgroundSprite;
	private UIRelativeTable _subMenuTable;

	private bool _diplomaVisible;
	public override void HandlePopupOpened() {
		base.HandlePopupOpened();
		_background = WBTools.FindChildByName(gameObject, "ScrollBackground");
		_backgroundSprite = _background.GetComponent<UISprite>();
		_subMenuTable = WBTools.FindChildByName(gameObject, "Table").GetComponent<UIRelativeTable>();
		_subMenuTable.onReposition += _HandleTableUpdate;

		SubMenu subMenu = gameObject.GetComponentInChildren<SubMenu>();
		World world = Singleton<WorldManager>.Instance.currentWorld;
		MenuGroup missionsGroup = Singleton<WorldManager>.Instance.GetMenuGroup(world.id);
		Singleton<StateManager>.Instance.state = "PAUSE";
		
		// When no group is stored, one is built from a divider, each of the world's up to three
		// active missions that exists, a completed-world text if there are none, and the diploma
		// item.
		if (missionsGroup == null) {
			missionsGroup = new MenuGroup("Missions", -1);
			
			missionsGroup.AddMenuItem(new MenuDivider(world.id, "RedLargeDivider"));

			int numberOfActiveMissions = 0;

			if (Singleton<MissionManager>.Instance.GetMissionByVarName(world.id + "ActiveMission1") != null) {
				missionsGroup.AddMenuItem(new ActiveMission(world.id + "ActiveMission1", "ActiveMission"));
				++numberOfActiveMissions;
			}
			
			if (Singleton<MissionManager>.Instance.GetMissionByVarName(world.id + "ActiveMission2") != null) {
				missionsGroup.AddMenuItem(new ActiveMission(world.id + "ActiveMission2", "ActiveMission"));
				++numberOfActiveMissions;
			}
			
			if (Singleton<MissionManager>.Instance.GetMissionByVarName(world.id + "ActiveMission3") != null) {
				missionsGroup.AddMenuItem(new ActiveMission(world.id + "ActiveMission3", "ActiveMission"));
				++numberOfActiveMissions;
			}

			if (numberOfActiveMissions <= 0) {
				// The {CURRENT_WORLD_NAME} placeholder in the localized text is replaced with the
				// world's name.
				missionsGroup.AddMenuItem(new MenuTextItem(LanguageManager.Gets("WORLD_COMPLETEDDESCRIPTION").Replace("{CURRENT_WORLD_NAME}", world.GetName()), "TextItem"));
			}
			
			
			missionsGroup.AddMenuItem(new DiplomaItem(world.id, "BricksEarned"));
			
			subMenu.CreateSubMenu(missionsGroup);
		} else {
			subMenu.CreateSubMenu(missionsGroup);
		}
		_HandleTableUpdate();

		WBTools.AddFontChanger(gameObject);
		WBTools.SetLayerRecursively(subMenu.gameObject, gameObject.layer);
		_ShowAd();
	}

	protected override void _Cleanup() {
		base._Cleanup();
		// _subMenuTable is set only when the popup opens, so a cleanup before that skips the
		// unsubscribe.
		if (_subMenuTable != null) {
			_subMenuTable.onReposition-=_HandleTableUpdate;
			
		}
	}

	public override void HandlePopupClose() {
		_HideAd();
		base.HandlePopupClose();
	}

	/// <summary>
	/// Measures the table in the background's space, scales the bounds by the background's local
	/// scale, and sets the sprite height to that size plus a margin. A 200-unit table at scale 1
	/// gives 280, or 238 when the diploma seal is visible.
	/// </summary>
	void _HandleTableUpdate() {
		Bounds localBounds = NGUIMath.CalculateRelativeWidgetBounds(_background.transform, _subMenuTable.transform);
		
		Vector3 backgroundscale = _background.transform.localScale;
		
		localBounds.min = Vector3.Scale(localBounds.min, backgroundscale);
		localBounds.max = Vector3.Scale(localBounds.max, backgroundscale);
		
		Vector3 newBackgroundScale = _background.transform.localScale;
		DiplomaRenderer diplomaRenderer = _subMenuTable.GetComponentInChildren<DiplomaRenderer>();
		if (diplomaRenderer != null && diplomaRenderer.sealVisible) {
			newBackgroundScale.y = localBounds.size.y + _TABLE_MARGIN_DIPLOMA;
		} else {
			newBackgroundScale.y = localBounds.size.y + _TABLE_MARGIN;
		}
		_backgroundSprite.height = (int)newBackgroundScale.y;
	}

	private void _ShowAd() {
		bool shouldShowAd = false;

		// The ad shows only when the remove-ads var exists and is false. _HideAd repeats this
		// test, so it hides the banner only when the show condition holds.
		if (Singleton<VarManager>.Instance.HasVar("wa_iap_remove_ads")) {
			shouldShowAd = !Singleton<VarManager>.Instance.GetVar<bool>("wa_iap_remove_ads");
		}

		if (shouldShowAd) {
			Singleton<AdManager>.Instance.ShowBannerAd();
		}
	}

	private void _HideAd() {
		bool shouldShowAd = false;
		
		if (Singleton<VarManager>.Instance.HasVar("wa_iap_remove_ads")) {
			shouldShowAd = !Singleton<VarManager>.Instance.GetVar<bool>("wa_iap_remove_ads");
		}
		
		if (shouldShowAd) {
			Singleton<AdManager>.Instance.HideBannerAd();
		}
	}
}
