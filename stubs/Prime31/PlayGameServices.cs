// Stand-in for Prime31's PlayGameServices (Google Play Game Services, no service here): nobody is signed in.
public class PlayGameServices
{
	public static bool isSignedIn()
	{
		return false;
	}
}
