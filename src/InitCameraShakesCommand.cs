using UnityEngine;

/// <summary>
/// Shakes the game world cameras' container: briefly when a brick lands, and for as long as a large
/// brick or the roof hangs above the tower.
/// </summary>
public class InitCameraShakesCommand : AbstractCommand
{
	public InitCameraShakesCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		string[] cameras = new string[] {ShakeGroupName.GAMEWORLD_CAMERAS_GROUP};

		CameraShakeManager.Instance.RegisterShakeGroupObject(ShakeGroupName.GAMEWORLD_CAMERAS_GROUP, GameObject.Find("/CameraContainer"));

		CameraShakeManager.Instance.RegisterShakeStarter(new string[] {GameEvent.BRICK_PLACED}, new ShakerData<BrickPlacedShaker>(cameras, new Vector2(0.05f, 0.05f), 0.2f));
		// A negative duration shakes until the shaker ends itself, here when the brick changes.
		CameraShakeManager.Instance.RegisterShakeStarter(new string[] {ShakeEvent.START_LARGE_BRICK_SHAKE}, new ShakerData<LargeBrickShaker>(cameras, new Vector2(0.1f, 0.1f), -1f, true));
		CameraShakeManager.Instance.RegisterShakeStarter(new string[] {ShakeEvent.START_PERMANENT_HEAVY_SHAKE}, new ShakerData<RoofShaker>(cameras, new Vector2(0.15f, 0.15f), -1f, true));
		CameraShakeManager.Instance.RegisterShakeStopper(ShakeEvent.STOP_CURRENT_SHAKE);

		CameraShakeManager.Instance.Init();
	}
}
