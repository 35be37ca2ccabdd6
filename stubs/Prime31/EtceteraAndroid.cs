// Stand-in for Prime31's EtceteraAndroid (Android dialogs, gallery and web view, no device here): keeps what it was
// asked and prints it, as Application.OpenURL does; the review prompt's answer comes through EtceteraAndroidManager.
using System;
using System.Collections.Generic;
using System.IO;

public class EtceteraAndroid
{
	public static string reviewTitle;
	public static string reviewMessage;
	public static bool reviewPageOpened;
	public static string webViewUrl;
	/// <summary>Files saved to the gallery, with the title each was given.</summary>
	public static Dictionary<string, string> galleryImages = new Dictionary<string, string>();

	public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
	{
		reviewTitle = title;
		reviewMessage = message;
		Console.WriteLine("review prompt: " + title + " / " + message);
	}

	public static void openReviewPageInPlayStore(bool isAmazonAppStore)
	{
		reviewPageOpened = true;
		Console.WriteLine("review page opened in the store");
	}

	/// <summary>Saves the image file under the title; false when there is no such file.</summary>
	public static bool saveImageToGallery(string pathToPhoto, string title)
	{
		if (!File.Exists(pathToPhoto))
		{
			return false;
		}
		galleryImages[pathToPhoto] = title;
		Console.WriteLine("saved to the gallery: " + title);
		return true;
	}

	public static void showWebView(string url)
	{
		webViewUrl = url;
		Console.WriteLine("web view: " + url);
	}
}
