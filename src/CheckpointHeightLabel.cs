/*
 * Shows the checkpoint marker's height each frame as label text, scaled by ten and rounded, e.g. y
 * 3.46 shows 35.
 */
using UnityEngine;

public class CheckpointHeightLabel : MonoBehaviour {
    private const float _DISPLAY_HEIGHT_MULTIPLIER = 10;

    public GameObject checkpointMarker;
    private UILabel _uiLabel;


    void Start() {
        _uiLabel = gameObject.GetComponent<UILabel>();
    }

    void Update() {
        _uiLabel.text = "Checkpoint: " + Mathf.Round(checkpointMarker.transform.position.y * _DISPLAY_HEIGHT_MULTIPLIER).ToString();
    }
}
