/*
 * Starts loading the "Game" scene in the background and grows a fill sprite with the load progress
 * each frame. It hides the NGUI root once loading reports done.
 */
using System.Collections;
using UnityEngine;

public class Preloader : MonoBehaviour {
  public UILabel label;
  public UISprite fill;
  public GameObject nguiRoot;

  private void Start() {
    _LoadLevel("Game");
    _progress = 0f;

    ImmersiveMode.AddCurrentActivity();
  }

  private void _LoadLevel(string name) {
    AsyncOperation async = Application.LoadLevelAsync(name); // Start async loading

    StartCoroutine(_LoadLevelAsync(async));
  }

  private IEnumerator _LoadLevelAsync(AsyncOperation async) {
    while (!async.isDone) {
      _progress = async.progress;
      yield return null;
    }

    // Runs only after isDone, so the loading UI stays visible for the whole load.
    nguiRoot.SetActive(false);
  }

  private float _progress {
    // The value is capped at 1 and mapped onto a 500-unit bar, rounded up: a progress of 0.42
    // gives a width of 210, and any value above 1 gives 500.
    set {
      float progress = value;
      if (progress > 1f) {
        progress = 1f;
      }
      fill.width = Mathf.CeilToInt(500 * progress);
    }
  }
}
