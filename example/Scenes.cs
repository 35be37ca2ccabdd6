// The host's part of the scenes "Preloader" and "Game": the objects they hold and the inspector fields
// that the scripts read, and the prefabs the game loads by path. Unity keeps these in scene and prefab
// files; art and layout are not written, so every object is a blank one placed where the scripts look.
using System;
using UnityEngine;

/// <summary>
/// The helpers share one scheme: Make reuses or creates objects by path from the scene root, Child
/// always creates a new child, and Prefab creates an inactive object stored under a Resources path.
/// The scene builders combine these helpers and then set the inspector fields that the game scripts
/// read.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Program calls this before Application.LoadLevel("Preloader"), so Engine knows both scene
	/// names before the first scene loads.
	/// </summary>
	public static void Register() {
		Engine.RegisterScene("Preloader", _BuildPreloader);
		Engine.RegisterScene("Game", _BuildGame);
	}

	/// <summary>Finds or makes the objects along a path such as "GUI/GuiCamera" and adds the given components to the last one.</summary>
	public static GameObject Make(string path, params Type[] components) {
		// A null parent means the current segment is looked up among the scene's root objects
		// instead of under a transform.
		Transform parent = null;
		foreach (string name in path.Split('/')) {
			// The leading slash limits GameObject.Find to a root object, while Transform.Find
			// below the root looks only at direct children. For "GUI/GuiCamera", the root "GUI" is
			// found or made first, then its child "GuiCamera".
			Transform child = parent != null ? parent.Find(name) : (GameObject.Find("/" + name) != null ? GameObject.Find("/" + name).transform : null);
			// Missing segments are created on the spot, so later calls that share a prefix extend
			// one tree. "GUI/SettingButtons" followed by "GUI/SettingButtons/StatisticsButton"
			// yields one SettingButtons object with one child.
			if (child == null) {
				child = new GameObject(name).transform;
				// While parent is still null, this leaves the new object at the scene root.
				child.parent = parent;
			}
			parent = child;
		}
		// Components go only on the last segment. A repeated call on an existing path adds them
		// again to the same object: "TopGUI/EnergyProgressBar" is first made bare as a parent, and
		// a later call adds its EnergyProgressController.
		foreach (Type type in components) {
			parent.gameObject.AddComponent(type);
		}
		return parent.gameObject;
	}

	/// <summary>A child object of the given one, with components.</summary>
	public static GameObject Child(GameObject parent, string name, params Type[] components) {
		// Unlike Make, no lookup happens here, so two calls with the same name under one parent
		// make two siblings.
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		foreach (Type type in components) {
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>A prefab: an inactive object with components, placed at the path Resources loads it from.</summary>
	public static GameObject Prefab(string path, params Type[] components) {
		// The object is named after the path's last segment, so "Game/Houses/Bungalow" becomes
		// "Bungalow". A path without a slash gives -1 + 1 = 0 and keeps the whole string.
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		// Because the object is deactivated before its components are added, Unity does not run
		// their Awake or Start on the stored prefab itself.
		go.SetActive(false);
		foreach (Type type in components) {
			go.AddComponent(type);
		}
		// The full path is the key, so Resources.Load with the same string returns this object, as
		// the statistics and reset rows further down rely on.
		Resources.Register(path, go);
		return go;
	}

	/// <summary>Tags the object (Unity's tag field) and returns it.</summary>
	static GameObject Tag(GameObject go, string tag) {
		go.tag = tag;
		return go;
	}

	/// <summary>A "Show" and a "Hide" position, as the menus' StateChangeMovement pairs hold them.</summary>
	static GameObject Movements(GameObject go, string[] showStates, string[] hideStates) {
		// Three movements go on one object, told apart by label: Show for the show states,
		// ShowDelayed with a 0.3 second delay and no states, and Hide for the hide states.
		StateChangeMovement show = go.AddComponent<StateChangeMovement>();
		show.label = "Show";
		show.states = showStates;
		StateChangeMovement delayed = go.AddComponent<StateChangeMovement>();
		delayed.label = "ShowDelayed";
		delayed.delay = 0.3f;
		StateChangeMovement hide = go.AddComponent<StateChangeMovement>();
		hide.label = "Hide";
		hide.states = hideStates;
		// Only Hide gets a position, 2000 units down; Show and ShowDelayed keep the field's
		// default.
		hide.position = new Vector3(0, -2000, 0);
		return go;
	}

	/// <summary>A button that opens the popup when clicked, unless another popup is open.</summary>
	static GameObject PopupButton(string path, string popupName) {
		// The BoxCollider and UIButton are what make this a button to Program: _Screen lists
		// objects with an enabled collider, and the click input passes one to UICamera.Click.
		UIButtonPopupOpen button = Make(path, typeof(BoxCollider), typeof(UIButton), typeof(UIButtonPopupOpen)).GetComponent<UIButtonPopupOpen>();
		button.popupPicker = new PopupPicker { selected = popupName };
		// A fresh StatePicker is assigned, so the field holds a picker with its defaults rather
		// than being left unset.
		button.statePicker = new StatePicker();
		button.onlyAsFirstPopup = true;
		return button.gameObject;
	}

	/// <summary>A button that dispatches the game event when clicked.</summary>
	static GameObject EventButton(string path, string eventName) {
		// Make returns a bare object, and the overload below gives it its collider, button and
		// event.
		return EventButton(Make(path), eventName);
	}

	static GameObject EventButton(GameObject go, string eventName) {
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButton>();
		// Only the picker's selected name is set; the event itself comes from the caller, such as
		// GameEvent.START_WORLD or GameEvent.BACK.
		go.AddComponent<UIButtonEvent>().eventPicker.selected = eventName;
		return go;
	}

	private static void _BuildPreloader() {
		// The root is made first, so the label and fill paths below reuse it as their parent and
		// nguiRoot gets that same object.
		GameObject root = Make("UI Root");
		Preloader preloader = Make("Preloader", typeof(Preloader)).GetComponent<Preloader>();
		preloader.label = Make("UI Root/Label", typeof(UILabel)).GetComponent<UILabel>();
		// Program's boot loop prints this sprite's width each time it changes while the loading
		// bar fills.
		preloader.fill = Make("UI Root/Fill", typeof(UISprite)).GetComponent<UISprite>();
		preloader.nguiRoot = root;
	}

	/// <summary>
	/// Order matters beyond GameFlow: objects whose fields point at others are made after those
	/// others, and the BrickManager stays inactive until all its references are set.
	/// </summary>
	private static void _BuildGame() {
		// Made first, so its Start boots the game before the other objects' Start reads vars and managers.
		Make("GameFlow", typeof(GameFlow));
		// Sets itself as the achievements' implementation in Awake, before GameManager's commands register them.
		Make("SocialAchievementManager", typeof(SocialAchievementManager));
		// The settings' inspector values that the script leaves unset.
		SettingsManager settings = Make("SettingsManager", typeof(SettingsManager)).GetComponent<SettingsManager>();
		settings.dropDownSpeedParameterC = 1f;
		settings.rewardingBrickSpeed = 6f;
		settings.terminatingBrickSpeed = 6f;
		// The game registers no in-app products, so the menus list none.
		settings.useIAP = false;

		// Make builds the "CameraContainer" parent and puts the camera and zoom script on "Main
		// Camera".
		GameObject mainCamera = Make("CameraContainer/Main Camera", typeof(Camera), typeof(ZoomCamera));
		// Camera.main looks for this tag, and Program uses Camera.main to turn the floating
		// power-up's position into screen coordinates.
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0, 14, -10);
		mainCamera.GetComponent<Camera>().orthographic = true;
		// An orthographic size is half the visible height, so with the camera at y 14 the view
		// spans world y 4 to 24.
		mainCamera.GetComponent<Camera>().orthographicSize = 10;
		// An empty array is assigned instead of leaving the field unset, so the zoom has no mirror
		// cameras.
		mainCamera.GetComponent<ZoomCamera>().mirrorCameras = new Camera[0];
		Make("Checkpoint Camera", typeof(Camera)).GetComponent<Camera>().orthographic = true;
		// Each GUI layer gets its own orthographic camera with NGUI's UICamera; the dialogs are
		// placed under TopGUI further down.
		Make("GUI/GuiCamera", typeof(Camera), typeof(UICamera)).GetComponent<Camera>().orthographic = true;
		Make("TopGUI/TopGUICamera", typeof(Camera), typeof(UICamera)).GetComponent<Camera>().orthographic = true;
		Make("FingerGestures", typeof(FingerGestures), typeof(TouchControlManager));
		// The catalogues of the figure shop and of the props.
		Make("FigureItemMgr", typeof(FigureItemMgr));
		Make("ItemMgr", typeof(ItemMgr));
		Make("Curtain", typeof(Curtain));

		// The world-select menu (SceneManager switches the objects tagged "WorldSelect" with the mode).
		GameObject floor = Tag(Make("GameWorld/Floor", typeof(Floor)), TagName.WORLD_SELECT);
		// With the main camera at z -10, this puts the floor 15 units in front of it.
		floor.transform.localPosition = new Vector3(0, 0, 5);
		// The worlds' houses stand in the world select and its rounds; a task round stands on the exam house instead.
		Tag(Child(floor, "HouseContainer"), TagName.WORLD_SELECT);
		// Both arrays feed Movements for each world-select control below: the control shows in the
		// four menu states and hides in INTRO and GAME.
		string[] menu = { "MAIN", "MISSION_UPDATE", "MISSION_UPDATE_DONE", "MISSION_UPDATE_DONE_NEXT" }, play = { "INTRO", "GAME" };
		Tag(Movements(Make("GUI/WorldItemListContainer", typeof(WorldItemListContainer)), menu, play), TagName.WORLD_SELECT);
		Tag(Movements(Make("GUI/ScoreBoardContainer", typeof(WorldScoreBoardContainer)), menu, play), TagName.WORLD_SELECT);
		Make("GUI/ScoreBoardContainer/Label", typeof(UILabel));
		Tag(Movements(EventButton("GUI/StartButton", GameEvent.START_WORLD), menu, play), TagName.WORLD_SELECT);
		Tag(Movements(PopupButton("GUI/ShopButton", PopupName.SHOP), menu, play), TagName.WORLD_SELECT);
		Tag(Movements(Make("GUI/SettingButtons"), menu, play), TagName.WORLD_SELECT);
		// These buttons are children of SettingButtons, so they move with its Show and Hide
		// positions and need no movements of their own.
		PopupButton("GUI/SettingButtons/StatisticsButton", PopupName.STATISTICS);
		PopupButton("GUI/SettingButtons/FigureShopButton", PopupName.FIGURESHOP);
		Make("GUI/SettingButtons/LanguageButton", typeof(BoxCollider), typeof(UIButton), typeof(OpenLanguagePopupButton));
		Make("GUI/SettingButtons/DailyTaskButton", typeof(BoxCollider), typeof(UIButton), typeof(DailyTaskButton));
		Make("GUI/SettingButtons/RankingListButton", typeof(BoxCollider), typeof(UIButton), typeof(RankingListButton));
		// Vitality: a round costs one, one comes back every ten minutes.
		Make("GUI/VitalityManager", typeof(VitalityManager)).GetComponent<VitalityManager>().timeCountLabel = Make("GUI/VitalityManager/TimeCountLabel", typeof(UILabel)).GetComponent<UILabel>();
		Tag(EventButton("GUI/WorldNavigationRight/NextButton", GameEvent.NEXT_WORLD), TagName.WORLD_SELECT);
		Tag(EventButton("GUI/WorldNavigation/PrevButton", GameEvent.PREV_WORLD), TagName.WORLD_SELECT);

		// A daily task round's goals (SceneManager switches the objects tagged "Exam" with the mode).
		foreach (string condition in new[] { "PassCondition", "LimitCondition" }) {
			// The loop makes GUI/PassCondition and GUI/LimitCondition, each tagged Exam, with an
			// ornament sprite and a label as children.
			TaskCondition display = Tag(Make("GUI/" + condition, typeof(TaskCondition)), TagName.EXAM).GetComponent<TaskCondition>();
			display.ornament1 = Make("GUI/" + condition + "/Ornament", typeof(UISprite)).GetComponent<UISprite>();
			display.conditionLabel = Make("GUI/" + condition + "/Label", typeof(UILabel)).GetComponent<UILabel>();
		}
		// Only the inner Container carries the Exam tag; its parent ExamItemListContainer stays
		// untagged.
		Tag(Make("GUI/ExamItemListContainer/Container"), TagName.EXAM);
		// The task rounds' house: its top, at y 2, is the base their goal heights (TaskConfig's sucHeight) count from.
		GameObject examHouse = Make("GameWorld/Floor/ExamHouseContainer/ExamHouse", typeof(BoxCollider), typeof(PlatformCollider));
		// A size of 8 by 2 with its center at y 1 spans local y 0 to 2, so the top is 1 + 2 / 2 =
		// 2.
		examHouse.GetComponent<BoxCollider>().size = new Vector3(8, 2, 1);
		examHouse.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		// The tag goes on ExamHouseContainer, the parent that Make built, and a zero local
		// position sets it at the floor's origin.
		Tag(examHouse.transform.parent.gameObject, TagName.EXAM).transform.localPosition = Vector3.zero;

		// The start screen and the main screen.
		Make("MainGUI/InfiniteButton", typeof(BoxCollider), typeof(UIButton), typeof(InfiniteButton));
		// The back button is tagged Infinite, unlike the start button under MainGUI.
		Tag(Make("GUI/InfiniteBackButton", typeof(BoxCollider), typeof(UIButton), typeof(InfiniteBackButton)), TagName.INFINITE);
		// The drifting message's content and its two labels are made along its own path, so they
		// end up as its children.
		LoopDriftingMessage message = Make("MainGUI/StartDriftingMessage", typeof(LoopDriftingMessage)).GetComponent<LoopDriftingMessage>();
		message.content = Make("MainGUI/StartDriftingMessage/Content");
		message.message1Label = Make("MainGUI/StartDriftingMessage/Content/Message1", typeof(UILabel)).GetComponent<UILabel>();
		message.message2Label = Make("MainGUI/StartDriftingMessage/Content/Message2", typeof(UILabel)).GetComponent<UILabel>();
		// The player's wizard beside the tower: wears the wardrobe, casts the magics.
		GameObject character = _Character(Make("CharacterContainer/Character", typeof(FloatingCharacterPositioner), typeof(CharacterAnimator), typeof(CharacterCastEffects), typeof(CharacterWardrobe), typeof(CharacterStaff)));
		Child(character, "Swoosh", typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
		Child(character, "CloudPoint", typeof(CloudPointAnime));
		// FindChildByName needs CastEffectsContainer, which exists only after the _Character call
		// above.
		Child(WBTools.FindChildByName(character, "CastEffectsContainer"), "Rays");
		Make("CenterTutorialGUI");
		// Program's dialog lookup and its click input treat this controller's last child as the
		// open dialog.
		Make("TopGUI/Dialogs", typeof(DialogController));

		// Play.
		Make("GameWorld/Checkpoint", typeof(Checkpoint));
		Make("GUIDangerLabels");
		Make("GUI/Center");
		Make("GUI/Top");
		Make("GUI/ScoreLabelContainer");
		Make("GUI/NextBricksContainer");
		Make("GUI/MaxHeightFlag");
		// The props (one-use items) that PropsManager shows at a round's start.
		Make("PropsManager", typeof(PropsManager));
		Make("GUI/ItemButtons/EnergyPotionButton", typeof(BoxCollider), typeof(UIButton), typeof(EnergyPotionProps));
		Make("GUI/PowerupButtons");
		// These arrays play the part that menu and play played above: the HUD parts show only in
		// GAME and hide in MAIN and BASK.
		string[] round = { "GAME" }, rest = { "MAIN", "BASK" };
		Movements(Make("TopGUI/TopLeft/TopLeftContent/Flags"), round, rest);
		// Makes HeartEmpty01, HeartEmpty02 and HeartEmpty03 under Flags.
		for (int i = 1; i <= 3; i++) {
			Make("TopGUI/TopLeft/TopLeftContent/Flags/HeartEmpty0" + i, typeof(UISprite));
		}
		Make("TopGUI/TopLeft/TopLeftContent/Life");
		Movements(Make("TopGUI/TopRight/TopRightContent/ManaMeterContainer"), round, rest);
		Make("TopGUI/TopRight/TopRightContent/ManaMeterContainer/ManaMeter");
		Movements(Make("TopGUI/BoostButtons"), round, rest);
		Make("TopGUI/BoostButtons/Undo Button", typeof(BoxCollider), typeof(UIButton), typeof(UndoButton));
		// The energy bar of the reward stage; its star button enters the stage.
		Make("TopGUI/EnergyProgressBar/EnergyPipe/EnergyLiquid", typeof(UISprite));
		Make("TopGUI/EnergyProgressBar/EnergyStarLevel", typeof(EnergyStarLevel));
		for (int i = 1; i <= 3; i++) {
			Make("TopGUI/EnergyProgressBar/EnergyStarLevel/StarLv" + i, typeof(UISprite));
		}
		// The star button is made before the controller so that the controller's starButton field
		// can point at it.
		EnergyProgressButton star = Make("TopGUI/EnergyProgressBar/EnergyStarButton", typeof(BoxCollider), typeof(UIButton), typeof(EnergyProgressButton)).GetComponent<EnergyProgressButton>();
		star.energyRed = Make("TopGUI/EnergyProgressBar/EnergyStarButton/RedEnergy", typeof(UISprite), typeof(UISpriteAnimationEx)).GetComponent<UISprite>();
		// Make finds the existing EnergyProgressBar and only adds the controller to it.
		Make("TopGUI/EnergyProgressBar", typeof(EnergyProgressController)).GetComponent<EnergyProgressController>().starButton = star;
		GameObject inputManager = Make("InputManager", typeof(InputManager));
		// The manager is created directly and deactivated at once, so its Awake waits for
		// SetActive(true) further down, after the prefabs, floor and input manager are set.
		GameObject manager = new GameObject("BrickManager");
		manager.SetActive(false);
		BrickManager brickManager = manager.AddComponent<BrickManager>();
		// The bricks' sprite collection: the frozen-brick fragments the reward stage lays over them.
		GameObject sprites = Make("BrickSprites", typeof(tk2dSpriteCollectionData));
		// It is deactivated only after Make, which adds the collection data while the object is
		// still active.
		sprites.SetActive(false);
		System.Collections.Generic.List<tk2dSpriteDefinition> definitions = new System.Collections.Generic.List<tk2dSpriteDefinition>();
		// There are seven slots, one per BrickType value 0 to 6, and each is filled from the
		// _cells row of the same index.
		brickManager.objectPrefabs = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			brickManager.objectPrefabs[i] = _Brick((BrickType) i);
			brickManager.objectPrefabs[i].GetComponent<tk2dSprite>().Collection = sprites.GetComponent<tk2dSpriteCollectionData>();
			// Each type gets four names (plain, golden, emerald and ruby), so the collection ends
			// with 7 × 4 = 28 definitions, grouped by type in that order.
			foreach (string kind in new[] { "", "golden_", "emerald_", "ruby_" }) {
				// Each name is the kind, then "freeze_", then the BrickType's name; for example,
				// "golden_freeze_" followed by the name of type 1.
				definitions.Add(new tk2dSpriteDefinition { name = kind + "freeze_" + (BrickType) i });
			}
		}
		// The definitions are assigned only after the loop, once all 28 exist.
		sprites.GetComponent<tk2dSpriteCollectionData>().spriteDefinitions = definitions.ToArray();
		brickManager.floor = floor;
		// The input manager and the brick manager point at each other. The input manager also gets
		// GameFlow, found by the name Make gave it.
		brickManager._inputManager = inputManager.GetComponent<InputManager>();
		inputManager.GetComponent<InputManager>().brickManager = brickManager;
		inputManager.GetComponent<InputManager>().gameLogic = GameObject.Find("GameFlow").GetComponent<GameFlow>();
		// Activating here runs the BrickManager's Awake with every reference above already set.
		manager.SetActive(true);
		// The camera and the character positioner get the manager after it has been activated.
		mainCamera.GetComponent<ZoomCamera>().brickManager = brickManager;
		character.GetComponent<FloatingCharacterPositioner>().brickManager = brickManager;

		// Prefabs are registered last; Resources.Load finds them only once they are registered.
		_RegisterPrefabs();
	}

	/// <summary>The cells of each brick type, (x, y) a cell, one unit each.</summary>
	static readonly float[][] _cells = {
		new float[] { -1.5f, 0, -0.5f, 0, 0.5f, 0, 1.5f, 0 },
		new float[] { -1, 0, 0, 0, 1, 0, 1, 1 },
		new float[] { -1, 0, 0, 0, 1, 0, -1, 1 },
		new float[] { -1, 1, 0, 1, 0, 0, 1, 0 },
		new float[] { 1, 1, 0, 1, 0, 0, -1, 0 },
		new float[] { -1, 0, 0, 0, 1, 0, 0, 1 },
		new float[] { -0.5f, 0, 0.5f, 0, -0.5f, 1, 0.5f, 1 },
	};

	/// <summary>A brick prefab: a box per cell, each colliderSize smaller on every side.</summary>
	static GameObject _Brick(BrickType type) {
		// The name is "Brick" followed by the enum value's name.
		GameObject brick = new GameObject("Brick" + type);
		// It is kept inactive like Prefab's objects, but BrickManager holds it in objectPrefabs
		// rather than in Resources.
		brick.SetActive(false);
		foreach (Type component in new[] { typeof(Rigidbody), typeof(BrickCollider), typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(Brick) }) {
			brick.AddComponent(component);
		}
		brick.GetComponent<Brick>().type = type;
		// The cast indexes _cells directly, so each BrickType used must be 0 to 6 to have a row.
		float[] cells = _cells[(int) type];
		// Each pair of numbers is one cell. i steps by 2 and i / 2 numbers the cell, so the eight
		// numbers of a row make Cell0 to Cell3.
		for (int i = 0; i < cells.Length; i += 2) {
			BoxCollider box = Child(brick, "Cell" + i / 2, typeof(BoxCollider)).GetComponent<BoxCollider>();
			// Row 0 puts four cells at x -1.5, -0.5, 0.5 and 1.5 on y 0, a straight bar four units
			// long centered on the brick's origin. Row 6 makes a 2 by 2 square around x 0.
			box.transform.localPosition = new Vector3(cells[i], cells[i + 1], 0);
			// A 0.75 box in a one-unit cell leaves 0.125 free on each side, so the boxes of
			// touching cells sit 0.25 apart.
			box.size = new Vector3(0.75f, 0.75f, 1);
		}
		return brick;
	}

	/// <summary>A wizard's layers (outfit, mask, hat, staff), each a sprite animation, and the point its casts start from.</summary>
	static GameObject _Character(GameObject go) {
		// Each layer gets its own sprite and animator, and the animator's Library is a
		// tk2dSpriteAnimation on the layer's child "Animation".
		foreach (string layer in new[] { "Outfit", "Mask", "Hat", "Staff" }) {
			GameObject part = Child(go, layer, typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
			part.GetComponent<tk2dSpriteAnimator>().Library = Child(part, "Animation", typeof(tk2dSpriteAnimation)).GetComponent<tk2dSpriteAnimation>();
		}
		// The container is named so that FindChildByName can find it, as the Rays child in
		// _BuildGame does.
		Child(go, "CastEffectsContainer");
		return go;
	}

	/// <summary>A message panel that drifts across the tower.</summary>
	static GameObject _Drifting(string path) {
		// The panel itself is the prefab; its content and two message labels are its children.
		DriftingMessagePanel drifting = Prefab(path, typeof(DriftingMessagePanel)).GetComponent<DriftingMessagePanel>();
		drifting.content = Child(drifting.gameObject, "Content");
		drifting.message1Label = Child(drifting.content, "Message1", typeof(UILabel)).GetComponent<UILabel>();
		drifting.message2Label = Child(drifting.content, "Message2", typeof(UILabel)).GetComponent<UILabel>();
		// The content is returned rather than the panel so that a caller can add children under
		// it, as the checkpoint panel's Coins does.
		return drifting.content;
	}

	static GameObject _NumberPanel(string path) {
		GradientNumberPanel panel = Prefab(path, typeof(GradientNumberPanel)).GetComponent<GradientNumberPanel>();
		panel.numberLabel = Child(panel.gameObject, "Label", typeof(UILabel)).GetComponent<UILabel>();
		// One label serves as both the number label and the container.
		panel.container = panel.numberLabel;
		return panel.gameObject;
	}

	static UIDialogButton DialogButton(GameObject parent, string name) {
		// Each dialog button has a collider and UIButton, so Program lists and clicks it, with
		// UIDialogButton as its script.
		return Child(parent, name, typeof(BoxCollider), typeof(UIButton), typeof(UIDialogButton)).GetComponent<UIDialogButton>();
	}

	/// <summary>A row of a shop column: its button, its selection frame and its content with the new/equipped flags.</summary>
	static void _ShopRow(string path, Type renderer) {
		// The renderer is the row's only script; the other parts are plain children.
		GameObject row = Prefab(path, renderer);
		GameObject button = Child(row, "Button", typeof(BoxCollider));
		GameObject select = Child(row, "SelectGraphic");
		// Both the button and the selection frame get a Normal and a Locked child.
		foreach (GameObject part in new[] { button, select }) {
			Child(part, "Normal");
			Child(part, "Locked");
		}
		// Flags sits under Content, which carries the sprite.
		GameObject flags = Child(Child(row, "Content", typeof(UISprite)), "Flags");
		Child(flags, "New");
		Child(flags, "Equipped");
	}

	/// <summary>A popup prefab at "Popup/NAME" with its script and a close button.</summary>
	static GameObject Popup(string name, Type script) {
		// Popup prefabs live under "Popup/" followed by the popup name.
		GameObject popup = Prefab("Popup/" + name, script);
		// The close button's popup field points at the popup it belongs to.
		Child(popup, "CloseButton", typeof(BoxCollider), typeof(UIButton), typeof(UIButtonPopupClose)).GetComponent<UIButtonPopupClose>().popup = popup;
		return popup;
	}

	/// <summary>A popup whose script closes it on the back key and puts the state back: its close button sends BACK.</summary>
	static GameObject BackPopup(string name, Type script) {
		GameObject popup = Prefab("Popup/" + name, script);
		// Unlike Popup, the close button here sends BACK through UIButtonEvent instead of using
		// UIButtonPopupClose.
		EventButton(Child(popup, "CloseButton"), GameEvent.BACK);
		return popup;
	}

	private static void _RegisterPrefabs() {
		// Nine popups share the plain BasePopup script and have only a close button.
		foreach (string name in new[] { PopupName.SET_QUALITY, PopupName.MENU, PopupName.PROMPT, PopupName.MISSION_UPDATE, PopupName.NO_FACEBOOK, PopupName.IAP_DISABLED, PopupName.PURCHASE, PopupName.NOT_GENUINE, PopupName.LANGUAGE_SELECT }) {
			Popup(name, typeof(BasePopup));
		}
		// A world's level up, from its earned bricks; Next closes it.
		foreach (Type levelUp in new[] { typeof(LevelUpPopup), typeof(LastLevelUpPopup), typeof(FinalLevelUpPopup) }) {
			// Removing "Popup" from the type names gives the paths "Popup/LevelUp",
			// "Popup/LastLevelUp" and "Popup/FinalLevelUp".
			GameObject popup = Prefab("Popup/" + levelUp.Name.Replace("Popup", ""), levelUp);
			// The three level-up prefabs share one layout of labels, seal, diploma, stars, Next
			// button, coins and effects.
			foreach (string label in new[] { "CongratulationsText", "WizardTitleLabel", "WizardTitleLabel2", "EarnedLabel", "MessageText" }) {
				Child(popup, label, typeof(UILabel));
			}
			Child(Child(popup, "Seal"), "LevelCountLabel", typeof(UILabel));
			Child(Child(popup, "Diploma"), "BackgroundContainer");
			Child(popup, "StarContainer");
			Child(popup, "NextButton", typeof(BoxCollider), typeof(UIButton), typeof(UIDelegateButton));
			Child(Child(popup, "Coins"), "CoinsValueLabel", typeof(UILabel));
			Child(popup, "StarParticle", typeof(ParticleSystem));
			Child(popup, "LegendSilhouette", typeof(UISprite));
		}
		// The coin shop: three columns of rows (magics, wands, outfits) and the chosen row's details.
		ShopPopup shop = BackPopup(PopupName.SHOP, typeof(ShopPopup)).GetComponent<ShopPopup>();
		shop.menuContent = Child(shop.gameObject, "MenuContent");
		EventButton(Child(shop.gameObject, "BackButton"), GameEvent.BACK);
		GameObject context = Child(shop.gameObject, "Context");
		Child(Child(context, "HeaderContainer"), "ItemNameLabel", typeof(UILabel));
		Child(Child(context, "Content"), "DescriptionLabel", typeof(UILabel));
		GameObject buttons = Child(context, "Buttons");
		// These are the six states of the details' buy button, each with its own label.
		foreach (string name in new[] { "BtnBuy", "BtnUnbuyable", "BtnEquip", "BtnEquipped", "BtnMaxedOut", "BtnLocked" }) {
			Child(Child(buttons, name, typeof(BoxCollider), typeof(UIButton), typeof(UIBuyButton)), "Label", typeof(UILabel));
		}
		// BtnUnbuyable is found by name among the buttons made above, and it additionally opens
		// the insufficient-coins popup.
		UIButtonPopupOpen insufficient = WBTools.FindChildByName(buttons, "BtnUnbuyable").AddComponent<UIButtonPopupOpen>();
		insufficient.popupPicker = new PopupPicker { selected = PopupName.INSUFFICIENT_COINS };
		insufficient.statePicker = new StatePicker();
		// Two sets of upgrade levels are made: Levels3 with Level0 to Level2 and Levels6 with
		// Level0 to Level5, nine levels in all.
		foreach (int levels in new[] { 3, 6 }) {
			GameObject upgrades = Child(context, "Levels" + levels, typeof(UpgradeLevels));
			for (int i = 0; i < levels; i++) {
				GameObject level = Child(upgrades, "Level" + i, typeof(UpgradeLevel), typeof(BoughtHighlight));
				Child(level, "LevelOn");
				Child(level, "LevelOff");
			}
		}
		Child(context, "ItemBought", typeof(BoughtHighlight));
		_Character(Child(context, "Wizard", typeof(CharacterAnimationController)));
		Child(context, "TypingLabel", typeof(UILabel), typeof(UITypingLabel));
		Prefab("Menu/Shop/ShopListRenderer", typeof(UIRelativeTable), typeof(ShopListRenderer));
		// The upgradable row and the mana row share BuyableShopListItemRenderer; the selectable
		// row uses its own renderer.
		_ShopRow("Menu/Shop/ShopListItemUpgradable", typeof(BuyableShopListItemRenderer));
		_ShopRow("Menu/Shop/ShopListItemUpgradableMana", typeof(BuyableShopListItemRenderer));
		_ShopRow("Menu/Shop/ShopListItemSelectable", typeof(SelectableShopListItemRenderer));
		GameObject shortOfCoins = Prefab("Popup/" + PopupName.INSUFFICIENT_COINS, typeof(InsufficientCoinsPopup));
		// This popup's back button sits under a TopLeft anchor and sends BACK through
		// UIButtonEvent.
		Child(Child(shortOfCoins, "TopLeft", typeof(UIAnchor)), "Back Button", typeof(BoxCollider), typeof(UIButton), typeof(UIButtonEvent)).GetComponent<UIButtonEvent>().eventPicker.selected = GameEvent.BACK;
		GameObject scrolled = Prefab("Menu/SubMenuWithScrollbar", typeof(UIScrollView));
		Child(scrolled, "ScrollBackground", typeof(UISprite));
		Child(scrolled, "Table", typeof(UIRelativeTable));
		// The figure shop: four tabs of outfits, hats, masks and wands, each row bought or equipped.
		GameObject figures = Prefab("Popup/" + PopupName.FIGURESHOP, typeof(FigureShopPanel));
		Child(figures, "BtnBack", typeof(BoxCollider), typeof(UIButton), typeof(FigureShopBackBtn));
		GameObject characterShop = Child(figures, "PanelCharacterShop");
		Child(characterShop, "ScrollBar", typeof(UIScrollBar));
		GameObject tabs = Child(characterShop, "TabGrid");
		// The number of rows per tab, by tab index, is 9, 6, 7 and 6, giving 28 rows over the four
		// tabs.
		int[] itemCounts = { 9, 6, 7, 6 };
		for (int tab = 0; tab < 4; tab++) {
			// Each tab button's index is its loop position, 0 to 3.
			Child(tabs, "Tab" + tab, typeof(BoxCollider), typeof(UIButton), typeof(UIToggle), typeof(ShopTabBtn)).GetComponent<ShopTabBtn>().tabIndex = tab;
			// Each tab's rows go into PanelShopTab N/ScrollView/Grid, where N matches its button's
			// index.
			GameObject grid = Child(Child(Child(characterShop, "PanelShopTab" + tab), "ScrollView"), "Grid");
			for (int item = 0; item < itemCounts[tab]; item++) {
				GameObject row = Child(grid, "Item" + item);
				ItemBuyBtn buy = Child(row, "BtnPurchase", typeof(BoxCollider), typeof(UISprite), typeof(UIButton), typeof(UIPlaySound), typeof(ItemBuyBtn)).GetComponent<ItemBuyBtn>();
				// Each buy button records both its tab and its row; for example, the third row of
				// tab 2 gets itemType 2 and itemIndex 2.
				buy.itemType = tab;
				buy.itemIndex = item;
				Child(buy.gameObject, "LblPrice", typeof(UILabel));
				Child(buy.gameObject, "SpriteIcon", typeof(UISprite));
				Child(row, "SpriteEquipped", typeof(UISprite));
				Child(Child(row, "Icon"), "Sprite", typeof(UISprite));
				Child(row, "LblItemDescription", typeof(UILabel));
			}
		}
		GameObject figure = Child(Child(characterShop, "PanelCharacter"), "Character");
		// In the order of the item types that FigureShopPanel reads them by: staff, mask, hat, outfit.
		foreach (string layer in new[] { "Staff", "Mask", "Hat", "Outfit" }) {
			Child(figure, layer, typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
		}
		Child(figures, "BtnCharacter", typeof(BoxCollider), typeof(UIButton), typeof(ShopTabBtn));
		// BtnCharacter keeps the default tab index, while BtnScene is set to 1.
		Child(figures, "BtnScene", typeof(BoxCollider), typeof(UIButton), typeof(ShopTabBtn)).GetComponent<ShopTabBtn>().tabIndex = 1;
		// The daily task: its dialog (also the task round's pause), with the sign-in row of five days.
		GameObject daily = Prefab("Game/Dialog/DailyTaskDialog", typeof(DailyTaskDialog), typeof(PauseTaskDialog));
		SignRewardController signs = Child(daily, "SignRewards", typeof(SignRewardController)).GetComponent<SignRewardController>();
		for (int day = 1; day <= 5; day++) {
			SignReward sign = Child(signs.gameObject, "Day" + day, typeof(SignReward)).GetComponent<SignReward>();
			sign.activeIconSprite = Child(sign.gameObject, "ActiveIcon", typeof(UISprite)).GetComponent<UISprite>();
			sign.dayLabel = Child(sign.gameObject, "DayLabel", typeof(UILabel)).GetComponent<UILabel>();
			sign.coinLabel = Child(sign.gameObject, "CoinLabel", typeof(UILabel)).GetComponent<UILabel>();
		}
		UIDialogButton start = DialogButton(daily, "StartTaskButton"), close = DialogButton(daily, "CloseDialogButton");
		UICoinButton switchTask = Child(daily, "SwitchTaskButton", typeof(BoxCollider), typeof(UIButton), typeof(UICoinButton)).GetComponent<UICoinButton>();
		UILabel[] labels = new UILabel[4];
		string[] labelNames = { "TaskNameLabel", "TaskContentLabel", "TaskTimeLabel", "Reward1Label" };
		for (int i = 0; i < 4; i++) {
			labels[i] = Child(daily, labelNames[i], typeof(UILabel)).GetComponent<UILabel>();
		}
		UISprite reward2 = Child(daily, "Reward2Sprite", typeof(UISprite)).GetComponent<UISprite>();
		// Every component that GetComponents returns for this type gets the same buttons, labels,
		// reward sprite and sign-in controller.
		foreach (DailyTaskDialog dialog in daily.GetComponents<DailyTaskDialog>()) {
			dialog.startTaskGameBtn = start;
			dialog.closeDialogBtn = close;
			dialog.switchTaskBtn = switchTask;
			dialog.taskNameLabel = labels[0];
			dialog.taskContentLabel = labels[1];
			dialog.taskTimeLabel = labels[2];
			dialog.baseReward1Label = labels[3];
			dialog.baseReward2Sprite = reward2;
			dialog._signRewardController = signs;
		}
		PauseTaskDialog pauseTask = daily.GetComponent<PauseTaskDialog>();
		GameObject pauseContainer = Child(daily, "PauseContainer");
		// The pause container starts inactive, with its resume and quit buttons inside it.
		pauseContainer.SetActive(false);
		pauseTask.resumeBtn = DialogButton(pauseContainer, "ResumeTaskButton");
		pauseTask.quitBtn = DialogButton(pauseContainer, "QuitTaskButton");
		// A won task's reward: the potions, the props and, on a sign-in day, the coins; Next brings the dialog back.
		TaskRewardPopup reward = Prefab("Popup/" + PopupName.TASK_REWARD, typeof(TaskRewardPopup)).GetComponent<TaskRewardPopup>();
		reward.diamondRewardContainer = Child(reward.gameObject, "DiamondReward");
		// Each reward container has its own count label child; all are named CountLabel and told
		// apart by their parent.
		reward.potionCountLabel = Child(reward.diamondRewardContainer, "CountLabel", typeof(UILabel)).GetComponent<UILabel>();
		reward.propsRewardContainer = Child(reward.gameObject, "PropsReward");
		reward.propsSprite = Child(reward.propsRewardContainer, "Sprite", typeof(UISprite)).GetComponent<UISprite>();
		reward.propsCountLabel = Child(reward.propsRewardContainer, "CountLabel", typeof(UILabel)).GetComponent<UILabel>();
		reward.signRewardContainer = Child(reward.gameObject, "SignReward");
		reward.coinLabel = Child(reward.signRewardContainer, "CountLabel", typeof(UILabel)).GetComponent<UILabel>();
		reward.nextButton = Child(reward.gameObject, "NextButton", typeof(BoxCollider), typeof(UIButton), typeof(UIDelegateButton)).GetComponent<UIDelegateButton>();
		// The ranking list, its rows, and the nickname asked for before it opens the first time.
		RankingListDialog ranking = Prefab("Game/Dialog/RankingListDialog", typeof(RankingListDialog)).GetComponent<RankingListDialog>();
		ranking.closeDialogBtn = DialogButton(ranking.gameObject, "CloseRankingButton");
		ranking.switchRankingBtn = Child(ranking.gameObject, "SwitchRankingButton", typeof(BoxCollider), typeof(UIButton), typeof(SwitchRankingButton)).GetComponent<SwitchRankingButton>();
		ranking.switchRankingBtn.btnLabel = Child(ranking.switchRankingBtn.gameObject, "Label", typeof(UILabel)).GetComponent<UILabel>();
		// The scroll view has a collider, but Program's screen listing skips objects with
		// UIScrollView, so it is not shown as a button.
		ranking.rankingScroll = Child(ranking.gameObject, "ScrollView", typeof(BoxCollider), typeof(UIPanel), typeof(UIScrollView)).GetComponent<UIScrollView>();
		// The panel is the UIPanel added to the same object together with the scroll view.
		ranking.rankingPanel = ranking.rankingScroll.GetComponent<UIPanel>();
		ranking.rankingGrid = Child(ranking.rankingScroll.gameObject, "Grid", typeof(UIGrid)).GetComponent<UIGrid>();
		ranking.scrollBar = Child(ranking.gameObject, "ScrollBar", typeof(UIScrollBar)).GetComponent<UIScrollBar>();
		RankingScrollItem rankingRow = Prefab("Game/Dialog/RankingItem", typeof(RankingScrollItem)).GetComponent<RankingScrollItem>();
		// The row's background is a sprite on the row's own root, added after Prefab made it.
		rankingRow.background = rankingRow.gameObject.AddComponent<UISprite>();
		rankingRow.rankLabel = Child(rankingRow.gameObject, "RankLabel", typeof(UILabel)).GetComponent<UILabel>();
		rankingRow.rankOrn = Child(rankingRow.gameObject, "RankOrnament", typeof(UISprite)).GetComponent<UISprite>();
		rankingRow.userObj = Child(rankingRow.gameObject, "User");
		rankingRow.photo = Child(rankingRow.userObj, "Photo", typeof(UISprite)).GetComponent<UISprite>();
		rankingRow.nameLabel = Child(rankingRow.gameObject, "NameLabel", typeof(UILabel)).GetComponent<UILabel>();
		rankingRow.scoreLabel = Child(rankingRow.gameObject, "ScoreLabel", typeof(UILabel)).GetComponent<UILabel>();
		NicknameInputDialog nickname = Prefab("Game/Dialog/NicknameInputDialog", typeof(NicknameInputDialog)).GetComponent<NicknameInputDialog>();
		// The nickname field is a UIInput, the kind of field that Program's "type" input writes
		// into; its label child holds the shown text.
		nickname.nickInput = Child(nickname.gameObject, "NicknameInput", typeof(BoxCollider), typeof(UIInput)).GetComponent<UIInput>();
		nickname.nickInput.label = Child(nickname.nickInput.gameObject, "Label", typeof(UILabel)).GetComponent<UILabel>();
		nickname.submitBtn = DialogButton(nickname.gameObject, "SubmitButton");
		// The statistics, with the quality and rating rows and the reset row whose button wipes the progress.
		BackPopup(PopupName.STATISTICS, typeof(StatisticsPopup));
		foreach (string row in new[] { "Menu/Statistics/StatisticsItem", "Menu/Statistics/StatisticsTop", "Menu/Statistics/StatisticsBottom" }) {
			// Each of the three statistics rows gets a Label child.
			Child(Prefab(row), "Label", typeof(UILabel));
		}
		// Loading the registered prefab back lets the item row gain its renderer and value label
		// after the loop.
		GameObject statisticsRow = Resources.Load("Menu/Statistics/StatisticsItem") as GameObject;
		statisticsRow.AddComponent<StatisticsItemRenderer>();
		Child(statisticsRow, "ValueLabel", typeof(UILabel));
		foreach (string row in new[] { "Menu/Settings/ShopItemQuality", "Menu/DranoTro/ShopItemRateUs", "Menu/Statistics/ShopItemReset" }) {
			GameObject item = Prefab(row, typeof(BoxCollider), typeof(ShopItemRenderer));
			Child(item, "NameLabel", typeof(UILabel));
			Child(item, "DescriptionLabel", typeof(UILabel));
			Child(item, "SelectGraphic");
			Child(item, "IconContainer");
		}
		// The reset row's button, found again through Resources.Load, sends RESET_STATS.
		EventButton(Child(Resources.Load("Menu/Statistics/ShopItemReset") as GameObject, "ResetButton"), GameEvent.RESET_STATS);
		(Resources.Load("Menu/DranoTro/ShopItemRateUs") as GameObject).AddComponent<RateUsButton>().varPicker.selected = "RateUs";
		GameObject pause = BackPopup(PopupName.PAUSE, typeof(Pause));
		Child(pause, "ScrollBackground", typeof(UISprite));
		Child(pause, "Table", typeof(UIRelativeTable), typeof(SubMenu));
		// The pause menu's three buttons send BACK, REQUEST_RESTART and REQUEST_QUIT.
		EventButton(Child(pause, "ResumeButton"), GameEvent.BACK);
		EventButton(Child(pause, "RestartButton"), GameEvent.REQUEST_RESTART);
		EventButton(Child(pause, "QuitButton"), GameEvent.REQUEST_QUIT);

		// The houses of the worlds: the top of each, at y 6.38, is the platform the tower stands on, where the
		// tutorials lay their first bricks (ControlsTutorial, ManaTutorial).
		foreach (string house in new[] { "Bungalow", "Castle", "PotOfGold", "Ruins", "Ministry", "CloudCastle" }) {
			GameObject prefab = Prefab("Game/Houses/" + house, typeof(BoxCollider), typeof(PlatformCollider));
			// A height of 6.38 with its center at y 3.19 puts the top at 3.19 + 6.38 / 2 = 6.38
			// above the house's origin.
			prefab.GetComponent<BoxCollider>().size = new Vector3(8, 6.38f, 1);
			prefab.GetComponent<BoxCollider>().center = new Vector3(0, 3.19f, 0);
		}
		GameObject worldItemList = Prefab("Menu/World/WorldItemList", typeof(WorldItemList));
		// The world list holds its rows in a Table with SubMenu, like the pause popup.
		Child(worldItemList, "Table", typeof(UIRelativeTable), typeof(SubMenu));
		// The rows of the menus' lists.
		foreach (string divider in new[] { "GreenDivider", "RedDivider", "RedSlimDivider", "RedLargeDivider", "OrangeDivider", "YellowDivider", "BlueDivider", "BlackDivider" }) {
			// Each of the eight dividers is a DividerRenderer prefab with a Label.
			Child(Prefab("Menu/Dividers/" + divider, typeof(DividerRenderer)), "Label", typeof(UILabel));
		}
		Child(Prefab("Menu/Text/TextItem", typeof(TextItemRenderer)), "Label", typeof(UILabel));
		Child(Prefab("Menu/Text/ColoredTextItem", typeof(ColoredTextItemRenderer)), "Label", typeof(UILabel));
		Child(Prefab("Menu/MissionItem", typeof(MissionRenderer)), "Label", typeof(UILabel));
		Child(Prefab("Menu/NoActiveMissionsItem", typeof(TextItemRenderer)), "Label", typeof(UILabel));
		GameObject diploma = Prefab("Menu/Diploma/Diploma", typeof(DiplomaRenderer));
		Child(diploma, "Seal");
		Child(diploma, "StarContainer");
		Child(Prefab("Menu/Star", typeof(Star)), "Sprite", typeof(UISprite));

		// The wardrobe's sprite animations, one collection per outfit, hat, mask and wand.
		string[][] wardrobe = {
			new[] { "Outfit", "Default", "Dutch", "Female", "Legendary", "Leprechaun", "Pro", "Smoking" },
			new[] { "Hat", "Dutch", "Female", "Graduation", "Legendary", "Leprechaun", "PointyOrange", "Pro", "Santa", "Smoking" },
			new[] { "Mask", "Default", "Dutch", "Female", "Legendary", "Leprechaun", "Pro", "Smoking" },
			new[] { "Staff", "BlindMansStick", "CandyCane", "Default", "EyeOfTheFrog", "Feathered", "Ivory", "Large", "Magician", "OfTheFlash", "Tiny" } };
		foreach (string[] kind in wardrobe) {
			// Starting at 1 skips the layer name at index 0, which only builds the path: "Outfit"
			// and "Default" give "Game/Wizard/Outfits/OutfitDefaultAnimationCollection". The lists
			// hold 7, 9, 7 and 10 names, 33 prefabs in all.
			for (int i = 1; i < kind.Length; i++) {
				Prefab("Game/Wizard/" + kind[0] + "s/" + kind[0] + kind[i] + "AnimationCollection", typeof(tk2dSpriteAnimation));
			}
		}

		// The tutorials' helper, bubble, hand and line.
		GameObject wizard = _Character(Prefab("Game/Tutorials/TutorialWizard", typeof(TutorialWizardAnimator)));
		// The tutorial wizard reuses _Character's layers and gets a Swoosh like the scene's
		// wizard.
		Child(wizard, "Swoosh", typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
		TextBubble bubble = Prefab("Game/Tutorials/TutorialPanel", typeof(TextBubble)).GetComponent<TextBubble>();
		bubble.titleLabel = Child(bubble.gameObject, "TitleLabel", typeof(UILabel)).GetComponent<UILabel>();
		// The tutorial bubble holds two text labels, and Program prints the first one's text as
		// the tutorial line.
		bubble.textLabels = new UILabel[] { Child(bubble.gameObject, "TextLabel", typeof(UILabel)).GetComponent<UILabel>(), Child(bubble.gameObject, "InstructionsLabel", typeof(UILabel)).GetComponent<UILabel>() };
		Child(bubble.gameObject, "TapToContinueLabel", typeof(UILabel));
		TutorialHandAnimator hand = Prefab("Game/Tutorials/TutorialHand", typeof(TutorialHandAnimator)).GetComponent<TutorialHandAnimator>();
		hand.handSprite = Child(hand.gameObject, "Hand", typeof(UISprite)).GetComponent<UISprite>();
		Prefab("Game/Tutorials/TutorialDottedLine", typeof(LineRenderer));
		Prefab("Game/Lightning", typeof(LineRenderer), typeof(Lightning)).GetComponent<Lightning>().segments = 8;

		// The round's effects, labels, messages, power-ups, enemies and roofs.
		Prefab("Game/BrickDropEffect", typeof(tk2dSpriteAnimator));
		Child(Prefab("Game/DangerLabel", typeof(DangerLabelBehaviour)), "DangerMarker");
		_NumberPanel("GUI/Message/GradientNumberPanel");
		_NumberPanel("GUI/Message/GradientWidthPanel");
		Prefab("GUI/EnergyFire", typeof(UISprite));
		Prefab("GUI/EnergyUpgrade", typeof(UISprite));
		// A power-up floats by until tapped; then its button casts it for a Mana.
		foreach (string path in new[] { "Game/Powerups/FloatingPowerUp", "Game/Powerups/FloatingPowerUpWithCloud" }) {
			// Both floating power-ups share one layout: a 2 by 2 collider and three graphic
			// children.
			FloatingPowerUp floating = Prefab(path, typeof(BoxCollider), typeof(FloatingPowerUp)).GetComponent<FloatingPowerUp>();
			floating.GetComponent<BoxCollider>().size = new Vector3(2, 2, 1);
			floating.graphicSun = Child(floating.gameObject, "Sun");
			floating.graphicRing = Child(floating.gameObject, "Ring");
			floating.graphicCircle = Child(floating.gameObject, "Circle");
		}
		Prefab("Game/PowerupTrailParticle", typeof(PowerupTrailParticle));
		Prefab("Game/UndoParticle", typeof(ParticleSystem));
		foreach (string button in new[] { "StabilizeButton", "GoldenBricksButton", "LongBricksButton", "MiniBaseButton" }) {
			// Four power-up buttons are made under "GUI/PowerUps/", each a UIDelegateButton with a
			// Background sprite.
			Child(Prefab("GUI/PowerUps/" + button, typeof(BoxCollider), typeof(UIButton), typeof(UIDelegateButton)), "Background", typeof(UISprite));
		}
		// The wizard enemies and the in-game events they cast, by height.
		Type[][] enemies = {
			new[] { typeof(SpeedUp), typeof(EnemySpeedUpController) }, new[] { typeof(IceAge), typeof(EnemyIceController) },
			new[] { typeof(LargeBrick), typeof(EnemyLargeController) }, new[] { typeof(Obstacle), typeof(EnemyObstacleController) },
			new[] { typeof(InvisibleBrick), typeof(EnemyInvisibleController) }, new[] { typeof(Tilt), typeof(EnemyTiltController) } };
		// The events, names and casts arrays run parallel to enemies: entry i of each describes
		// one enemy, so they must keep the same order.
		string[] events = { "SpeedUp", "IceAge", "LargeBrick", "Obstacle", "InvisibleBrick", "Tilt" };
		string[] names = { "EnemySpeedUp", "EnemyIce", "EnemyLarge", "EnemyObstacle", "EnemyInvisible", "EnemyTilt" };
		string[] casts = { "EnemySpeedUpCast", "EnemyIceCast", "EnemyLargeCast", "EnemyObstacleCast", "EnemyInvisibleCast", "EnemyQuakeCast" };
		// The loop is bounded by events, so the other arrays need at least as many entries.
		for (int i = 0; i < events.Length; i++) {
			((InGameEvent) Prefab("Game/InGameEvents/" + events[i], enemies[i][0]).GetComponent(enemies[i][0])).varPicker.selected = names[i];
			// enemies[i][1] is the enemy's controller, added next to the sprite and animator.
			GameObject enemy = Prefab("Game/Enemy/" + names[i], typeof(tk2dSprite), typeof(tk2dSpriteAnimator), enemies[i][1]);
			// The enemy's cast clip, played once in a second: its middle frame's event is the strike.
			tk2dSpriteAnimation clips = Child(enemy, "Animation", typeof(tk2dSpriteAnimation)).GetComponent<tk2dSpriteAnimation>();
			// At 3 fps each of the three frames lasts a third of a second, so the trigger frame
			// shows from about 0.33 to 0.67 seconds.
			clips.clips = new[] { new tk2dSpriteAnimationClip { name = casts[i], fps = 3, wrapMode = tk2dSpriteAnimationClip.WrapMode.Once,
				frames = new[] { new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame { triggerEvent = true }, new tk2dSpriteAnimationFrame() } } };
			// The animator's library is this one-clip collection on the enemy's child.
			enemy.GetComponent<tk2dSpriteAnimator>().Library = clips;
			Child(enemy, "CastEffect", typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
			Child(enemy, "SwooshEffect", typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
		}
		// The obstacle enemy's spell: a bird that flies across the tower until a brick or a tap sends it away.
		Prefab("Game/Enemy/Bird", typeof(BoxCollider), typeof(BirdController));
		foreach (string effect in new[] { "Game/Poof", "Game/Wizard/CastBang", "Game/CastBlastEffect", "Game/CastBlast", "Game/BrickPlacedDust" }) {
			Prefab(effect, typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
		}
		TextBubble enemyBubble = Prefab("GUI/TextBubbleEnemy", typeof(TextBubble)).GetComponent<TextBubble>();
		enemyBubble.titleLabel = Child(enemyBubble.gameObject, "TitleLabel", typeof(UILabel)).GetComponent<UILabel>();
		// The enemy bubble has one text label, where the tutorial bubble has two.
		enemyBubble.textLabels = new UILabel[] { Child(enemyBubble.gameObject, "TextLabel", typeof(UILabel)).GetComponent<UILabel>() };
		_Drifting("GUI/DriftingMessagePanel");
		EndGameDialog endGame = Prefab("Game/Dialog/EndGameDialog", typeof(EndGameDialog)).GetComponent<EndGameDialog>();
		// The end-game dialog's two buttons end the round or continue it.
		endGame.endGameBtn = DialogButton(endGame.gameObject, "EndGameButton");
		endGame.continuedBtn = DialogButton(endGame.gameObject, "ContinueForDiamondsButton");
		endGame.reminderLabel = Child(endGame.gameObject, "ReminderLabel", typeof(UILabel)).GetComponent<UILabel>();
		endGame.needLabel = Child(endGame.gameObject, "NeedLabel", typeof(UILabel)).GetComponent<UILabel>();
		endGame.nicknameLabel = Child(endGame.gameObject, "NicknameLabel", typeof(UILabel)).GetComponent<UILabel>();
		// The end of a round continued for diamonds, and the reward stage.
		DriftingMessage2 message = Prefab("GUI/Message/GUIDriftingMessage", typeof(DriftingMessage2)).GetComponent<DriftingMessage2>();
		message.msgSprite = Child(message.gameObject, "Sprite", typeof(UISprite)).GetComponent<UISprite>();
		message.msgLabel = Child(message.gameObject, "Label", typeof(UILabel)).GetComponent<UILabel>();
		foreach (string effect in new[] { "DyingLeftEffect", "DyingRightEffect", "DyingBubbleLeft", "DyingBubbleRight" }) {
			Prefab("Game/Termination/" + effect, typeof(UISprite));
		}
		Prefab("GUI/MagicToEnergy", typeof(UISprite));
		_Drifting("GUI/Message/RewardMessagePanel");
		// The checkpoint panel's Coins goes under its Content, which _Drifting returns.
		Child(_Drifting("GUI/CheckpointMessagePanel"), "Coins", typeof(CheckpointCoinGenerator), typeof(UILabel));
		Prefab("Game/SunRays", typeof(SunRays));
		Prefab("Game/SunRay", typeof(RotationTween), typeof(SunRayGradient));
		Prefab("Game/Checkpoint/CheckpointDiamond", typeof(tk2dSprite));
		Prefab("Game/Checkpoint/CheckpointHeart", typeof(tk2dSprite), typeof(CheckpointHeartAnimator));
		Prefab("Game/Checkpoint/HeartSprite", typeof(UISprite));
		GameObject bask = Prefab("GUI/BaskMessage");
		GameObject content = Child(bask, "Content");
		Child(content, "CoinsEarnedLabel", typeof(UILabel));
		// The score label sits at Content/ScoreContainer/ScoreLabel, and Program finds
		// "ScoreContainer/ScoreLabel" by that path to print the BASK score.
		Child(Child(content, "ScoreContainer"), "ScoreLabel", typeof(UILabel));
		// The task message label starts inactive.
		Child(content, "TaskMsgLabel", typeof(UILabel)).SetActive(false);
		GameObject newScore = Child(content, "NewScoreTexture", typeof(UISprite));
		Child(newScore, "StarParticle", typeof(ParticleSystem));
		Child(newScore, "Sun", typeof(UISprite));
		Child(content, "StarParticle", typeof(ParticleSystem));
		EventButton(Child(content, "ContinueButton"), GameEvent.NEXT);
		// Share sends a MenuEvent rather than a GameEvent.
		EventButton(Child(content, "ShareButton"), MenuEvent.SHARE_REQUEST);
		// The share popup: the round's screenshot in its frame, the share targets, saving to the gallery and closing.
		GameObject share = Prefab("Popup/" + PopupName.SHARE, typeof(SharePopup));
		GameObject screenshot = Child(share, "ScreenshotContainer");
		Child(screenshot, "ScreenshotFrame", typeof(UISprite));
		Child(screenshot, "Screenshot", typeof(Renderer));
		// The two share buttons differ only in their shareType.
		Child(share, "WeChatButton", typeof(BoxCollider), typeof(UIButton), typeof(ShareButton)).GetComponent<ShareButton>().shareType = ShareType.WeChat;
		Child(share, "MomentsButton", typeof(BoxCollider), typeof(UIButton), typeof(ShareButton)).GetComponent<ShareButton>().shareType = ShareType.WeChatAndRalmeTor;
		Child(EventButton(Child(share, "CRButton"), MenuEvent.CAMERA_ROLL), "Label", typeof(UILabel));
		// NoButton has a collider and UIButton but no script.
		Child(share, "NoButton", typeof(BoxCollider), typeof(UIButton));
		foreach (string roof in new[] { "RoofPointyRed", "RoofCastle", "RoofMinistry", "RoofRuins", "RoofPotOfGold", "RoofCloudCastle" }) {
			// Roofs carry a rigidbody, brick collider and sprite like bricks, but a single
			// BoxCollider on the root instead of one box per cell.
			GameObject prefab = Prefab("Game/Roofs/" + roof, typeof(Rigidbody), typeof(BrickCollider), typeof(BoxCollider), typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(Roof));
			prefab.GetComponent<BoxCollider>().size = new Vector3(3.75f, 1.75f, 1);
		}
	}
}
