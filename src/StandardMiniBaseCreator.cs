using UnityEngine;

/// <summary>
/// Puts a mini-base ("MINI_BASE" + level, a Platform) just beside the top of the tower, on the
/// right for DIRECTION 1 and on the left for -1.
/// </summary>
public class StandardMiniBaseCreator
{
	public static int DIRECTION = 1;

	private const int _MAX_LEVEL = 3;

	public GameObject Create(int level)
	{
		BrickManager brickManager = Singleton<BrickManager>.Instance;
		float left = float.MaxValue;
		float right = float.MinValue;
		foreach (Brick brick in brickManager.bricks)
		{
			if (brick.placed || brick.frozen)
			{
				left = Mathf.Min(left, brick.GetRealLeft());
				right = Mathf.Max(right, brick.GetRealRight());
			}
		}
		if (left > right)
		{
			left = right = 0;
		}

		float maxX = Singleton<SettingsManager>.Instance.maxBrickPosition;
		float x = Mathf.Clamp(DIRECTION < 0 ? left - 1 : right + 1, -maxX, maxX);
		Vector3 position = new Vector3(x, brickManager.CalculateHeight() - 1, 5);
		GameObject miniBase = Singleton<ResourceManager>.Instance.InstantiateByName("MINI_BASE" + Mathf.Clamp(level, 0, _MAX_LEVEL), position, GameObject.Find("GameWorld"));
		Singleton<ResourceManager>.Instance.InstantiateByName("POOF", position);
		Singleton<EventManager>.Instance.DispatchEvent(new PowerUpEvent(PowerUpEvent.MINIBASE_SPAWNED, miniBase));
		return miniBase;
	}
}
