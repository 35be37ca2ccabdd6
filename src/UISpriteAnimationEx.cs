/// <summary>
/// Sprite animation that starts over from its first frame each time it is enabled.
/// </summary>
public class UISpriteAnimationEx : UISpriteAnimation
{
	private void OnEnable()
	{
		ResetToBeginning();
	}
}
