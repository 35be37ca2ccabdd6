using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Small helpers shared by the game's scripts.
/// </summary>
public class NETools {

	/// <summary>
	/// Bricks are played in INTRO and TERMINATING as well as in GAME; every other state, PAUSE
	/// included, is not playing.
	/// </summary>
	public static bool IsPlayingGame() {
		string state = Singleton<StateManager>.Instance.state;
		return state == "GAME" || state == "INTRO" || state == "TERMINATING";
	}

	public static bool IsNotPlayingGame() {
		return !IsPlayingGame();
	}

	/// <summary>
	/// Time since 1970-01-01 on the local clock, so Days counts local calendar days.
	/// </summary>
	public static TimeSpan GetTimeStamp(DateTime time) {
		return time - new DateTime(1970, 1, 1);
	}

	/// <summary>
	/// Makes T on a GameObject of its own, named after T.
	/// </summary>
	public static T CreateComponent<T>() where T : Component {
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	/// <summary>
	/// Destroys a component made by CreateComponent together with its GameObject.
	/// </summary>
	public static void DestroyComponent<T>(T component) where T : Component {
		UnityEngine.Object.Destroy(component.gameObject);
	}

	/// <summary>
	/// Reads a table list such as "1.5;2;3" into values; empty entries are skipped.
	/// </summary>
	public static List<T> ParseStrList<T>(string list) {
		List<T> values = new List<T>();
		foreach (string entry in list.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries)) {
			values.Add((T) Convert.ChangeType(entry.Trim(), typeof(T), CultureInfo.InvariantCulture));
		}
		return values;
	}

	public static void SetTranPosX(Transform transform, float x) {
		Vector3 position = transform.localPosition;
		position.x = x;
		transform.localPosition = position;
	}

	public static void SetTranPosY(Transform transform, float y) {
		Vector3 position = transform.localPosition;
		position.y = y;
		transform.localPosition = position;
	}
}
