using System;
using UnityEngine;

/// <summary>
/// What scene "Game" holds for a round, built as the host builds it: the objects the scripts find
/// by name, the managers' inspector fields, and the prefabs at the paths InitResourcesCommand names.
/// Then the game boots (GameFlow) and a round starts as the play button starts it (state INTRO).
/// </summary>
public static class RoundScene
{
	public static BrickManager brickManager;
	public static GameObject house;

	/// <summary>
	/// An inactive object, as the host keeps a prefab.
	/// </summary>
	public static GameObject Prefab(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	public static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Make(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	static void Register(string path, GameObject prefab)
	{
		Resources.Register(path, prefab);
	}

	/// <summary>
	/// A four cell I brick, one unit a cell; its box is colliderSize smaller on every side.
	/// </summary>
	public static GameObject BrickPrefab()
	{
		GameObject brick = Prefab("BrickI", typeof(Rigidbody), typeof(BrickCollider), typeof(BoxCollider), typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(Brick));
		brick.GetComponent<BoxCollider>().size = new Vector3(3.75f, 0.75f, 1);
		brick.GetComponent<Brick>().type = BrickType.I;
		return brick;
	}

	public static void Build()
	{
		// Made first, so its Start boots the game (GameManager runs the Init commands) before the
		// other objects' Start reads vars and managers.
		Make("GameFlow", typeof(GameFlow));

		GameObject gameWorld = new GameObject("GameWorld");
		GameObject floor = Child(gameWorld, "Floor", typeof(Floor));
		floor.transform.localPosition = new Vector3(0, 0, 5);
		Child(floor, "HouseContainer");

		GameObject mainCamera = Child(new GameObject("CameraContainer"), "Main Camera", typeof(Camera), typeof(ZoomCamera));
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0, 14, -10);
		mainCamera.GetComponent<Camera>().orthographic = true;
		mainCamera.GetComponent<ZoomCamera>().mirrorCameras = new Camera[0];
		GameObject gui = new GameObject("GUI");
		Child(gui, "GuiCamera", typeof(Camera));
		// The start screen hides the play button while it shows.
		Make("InfiniteButton", typeof(UIButton));
		new GameObject("GUIDangerLabels");
		new GameObject("PowerupButtons");
		new GameObject("CharacterContainer");
		new GameObject("RedEnergy");
		Make("EnergyLiquid", typeof(UISprite));
		Child(new GameObject("EnergyProgressBar"), "EnergyPipe");

		// The house of WORLD_1: its top, at y 2, is the platform the tower stands on.
		house = Prefab("Bungalow", typeof(BoxCollider), typeof(PlatformCollider));
		house.GetComponent<BoxCollider>().size = new Vector3(8, 2, 1);
		house.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		Register("Game/Houses/Bungalow", house);

		Register("Game/BrickDropEffect", Prefab("BrickDropEffect", typeof(tk2dSpriteAnimator)));
		GameObject dangerLabel = Prefab("DangerLabel", typeof(DangerLabelBehaviour));
		Child(dangerLabel, "DangerMarker");
		Register("Game/DangerLabel", dangerLabel);
		Register("GUI/Message/GradientNumberPanel", NumberPanel());
		Register("GUI/Message/GradientWidthPanel", NumberPanel());
		Register("GUI/EnergyFire", Prefab("EnergyFire", typeof(UISprite)));
		Register("GUI/EnergyUpgrade", Prefab("EnergyUpgrade", typeof(UISprite)));

		GameObject floating = Prefab("FloatingPowerUp", typeof(FloatingPowerUp));
		FloatingPowerUp floatingPowerUp = floating.GetComponent<FloatingPowerUp>();
		floatingPowerUp.graphicSun = Child(floating, "Sun");
		floatingPowerUp.graphicRing = Child(floating, "Ring");
		floatingPowerUp.graphicCircle = Child(floating, "Circle");
		Register("Game/Powerups/FloatingPowerUp", floating);
		Register("GUI/PowerUps/StabilizeButton", Prefab("StabilizeButton", typeof(BoxCollider), typeof(UIDelegateButton)));

		GameObject largeBrick = Prefab("LargeBrick", typeof(LargeBrick));
		largeBrick.GetComponent<LargeBrick>().varPicker.selected = "EnemyLarge";
		Register("Game/InGameEvents/LargeBrick", largeBrick);
		GameObject enemy = Prefab("EnemyLarge", typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(EnemyLargeController));
		Child(enemy, "CastEffect");
		Register("Game/Enemy/EnemyLarge", enemy);
		Register("Game/Wizard/CastBang", Prefab("CastBang", typeof(tk2dSpriteAnimator)));
		GameObject lightning = Prefab("Lightning", typeof(Lightning));
		lightning.GetComponent<Lightning>().segments = 10;
		Register("Game/Lightning", lightning);

		GameObject inputManager = Make("InputManager", typeof(InputManager));
		GameObject manager = new GameObject("BrickManager");
		manager.SetActive(false);
		brickManager = manager.AddComponent<BrickManager>();
		brickManager.objectPrefabs = new GameObject[] { BrickPrefab() };
		brickManager.floor = floor;
		brickManager._inputManager = inputManager.GetComponent<InputManager>();
		inputManager.GetComponent<InputManager>().brickManager = brickManager;
		manager.SetActive(true);

	}

	static GameObject NumberPanel()
	{
		GameObject panel = Prefab("GradientNumberPanel", typeof(GradientNumberPanel));
		GameObject label = Child(panel, "Label", typeof(UILabel));
		panel.GetComponent<GradientNumberPanel>().numberLabel = label.GetComponent<UILabel>();
		panel.GetComponent<GradientNumberPanel>().container = label.GetComponent<UILabel>();
		return panel;
	}

	/// <summary>
	/// Builds the scene, boots the game with its tutorials done, and starts a round in WORLD_1.
	/// </summary>
	public static void StartRound()
	{
		Build();
		RunUntil(() => Singleton<StateManager>.Instance.state != null && Singleton<StateManager>.Instance.state != "LOADING");
		foreach (string tutorial in new[] { TutorialName.CONTROLS, TutorialName.MANA, TutorialName.MISSIONS, TutorialName.ENDLESS })
		{
			Singleton<VarManager>.Instance.SetVar<bool>(tutorial, true);
		}
		Singleton<StateManager>.Instance.state = "INTRO";
		RunUntil(() => brickManager.currentBrick != null);
	}

	public static T Var<T>(string name)
	{
		return Singleton<VarManager>.Instance.GetVar<T>(name);
	}

	/// <summary>
	/// Runs frames until the condition holds, for at most the given seconds of game time.
	/// </summary>
	public static bool RunUntil(Func<bool> condition, float seconds = 20)
	{
		for (int frames = Mathf.CeilToInt(seconds / Engine.frameTime); frames > 0; frames--)
		{
			if (condition())
			{
				return true;
			}
			Engine.Frame();
		}
		return condition();
	}
}
