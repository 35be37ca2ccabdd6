/*
 * Draws a fixed text panel through immediate-mode GUI; Unity calls OnGUI for each GUI event, so
 * the layout is rebuilt every time.
 */
using UnityEngine;

/// <summary>
///  Displays some info in the iTween demo scene.
/// </summary>
public class SampleInfo : MonoBehaviour {
	void OnGUI () {  
		GUILayout.Label ("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");
		GUILayout.BeginHorizontal ();
		GUILayout.Label ("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
		// The button returns true on the click event, which then opens the shown page in the
		// system browser.
		if(GUILayout.Button("http://itween.pixelplacement.com")){
			Application.OpenURL("http://itween.pixelplacement.com");
		}
		GUILayout.EndHorizontal ();

	}
}
