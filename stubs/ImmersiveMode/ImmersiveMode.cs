// Stand-in for the Android immersive-mode plug-in (no Android activity here): there is no system bar to hide.
public class ImmersiveMode
{
	public static void AddCurrentActivity()
	{
	}
}
