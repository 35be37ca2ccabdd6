using UnityEngine;

public class RalmeTorButton : MonoBehaviour
{
	void Start ()
	{

	}

	void Update ()
	{

	}


	////////// Event Handlers ///////////////
	/*
	 * Handler for the onClick event of the UIButtonMessage of the button.
	 */
	void OnClick()
	{
		Debug.Log("[RalmeTor] Show : Start");

		// The -1 argument is passed through to RalmeTor.Show as is.
		RalmeTor.Show(-1);

		Debug.Log("[RalmeTor] Show : End");

	}
}
