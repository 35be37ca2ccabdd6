using UnityEngine;

/// <summary>
/// Shape shifter magic: swaps the falling brick for the long brick (objectPrefabs[longBrickNr]) in
/// the same place. It waits for a brick to fall.
/// </summary>
public class LongBricksPowerup : PowerUp
{
	public LongBricksPowerup() : base("UpgradableLongBricks")
	{
	}

	protected override bool _CanExecute()
	{
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		return brick != null && brick != Singleton<BrickManager>.Instance.roof;
	}

	protected override void _Execute()
	{
		BrickManager brickManager = Singleton<BrickManager>.Instance;
		Brick oldBrick = brickManager.currentBrick;
		Vector3 position = oldBrick.transform.position;
		Singleton<ResourceManager>.Instance.InstantiateByName("POOF", position);
		brickManager.RemoveBrick(oldBrick);

		Brick brick = brickManager.CreateBrick(Singleton<SettingsManager>.Instance.longBrickNr, position);
		brickManager.currentBrick = brick;
		brick.SetUnderControl();
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_CHANGED, brick));
		_Complete();
	}
}
