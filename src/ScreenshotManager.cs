using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Captures the screen into a texture and a PNG file under the persistent data path, then tells
/// screenshotSaved the file's path. Both are kept until CleanUpScreenshot.
/// </summary>
public class ScreenshotManager : Singleton<ScreenshotManager>
{
	private const string _DEFAULT_FILE_NAME = "screenshot";

	private Texture2D _screenshot;
	private string _screenshotFilePath;

	public event Action<string> screenshotSaved;

	public Texture2D screenshot {
		get { return _screenshot; }
	}

	public string screenshotFilePath {
		get { return _screenshotFilePath; }
	}

	/// <summary>
	/// The part of the screen that is captured: all of it.
	/// </summary>
	public Rect captureArea {
		get { return new Rect(0, 0, Screen.width, Screen.height); }
	}

	/// <summary>
	/// An empty name saves as "screenshot.png".
	/// </summary>
	public void TakeScreenshot(string fileName)
	{
		StartCoroutine(_TakeScreenshot(string.IsNullOrEmpty(fileName) ? _DEFAULT_FILE_NAME : fileName));
	}

	public void CleanUpScreenshot()
	{
		if (_screenshot != null)
		{
			Destroy(_screenshot);
			_screenshot = null;
		}
		if (_screenshotFilePath != null)
		{
			File.Delete(_screenshotFilePath);
			_screenshotFilePath = null;
		}
	}

	private IEnumerator _TakeScreenshot(string fileName)
	{
		// The screen can be read only once the frame is drawn.
		yield return new WaitForEndOfFrame();
		CleanUpScreenshot();

		Rect area = captureArea;
		_screenshot = new Texture2D((int)area.width, (int)area.height, TextureFormat.RGB24, false);
		_screenshot.ReadPixels(area, 0, 0);
		_screenshot.Apply();

		_screenshotFilePath = Path.Combine(Application.persistentDataPath, fileName + ".png");
		File.WriteAllBytes(_screenshotFilePath, _screenshot.EncodeToPNG());

		if (screenshotSaved != null)
		{
			screenshotSaved(_screenshotFilePath);
		}
	}
}
