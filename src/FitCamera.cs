/*
 * Keeps the camera's pixel rectangle at the aspect ratio captured at Start, checking each
 * LateUpdate for a screen size change and then letterboxing or pillarboxing the view.
 */
using UnityEngine;

public class FitCamera : MonoBehaviour
{

    private float _screenWidth;
    private float _screenHeight;
    private float _prevWidth;
    private float _prevHeight;

    // Use this for initialization
    void Start()
    {
        _screenWidth = Singleton<SettingsManager>.Instance.screenWidth;
        _screenHeight = Singleton<SettingsManager>.Instance.screenHeight;

        // Screen values replace the settings read above, fixing the target ratio to the start-up
        // screen.
        _screenWidth = Screen.width;
        _screenHeight = Screen.height;

        _CheckValues();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        _CheckValues();
    }

    private void _CheckValues()
    {
        if (Screen.width != _prevWidth || _prevHeight != Screen.height)
        {
            setCameraValues();
        }
    }

    private void setCameraValues()
    {
        _prevWidth = Screen.width;
        _prevHeight = Screen.height;

        float currentAspectRatio = _prevWidth / _prevHeight;
        float targetAspectRatio = _screenWidth / _screenHeight;

        // Example with a 16:9 target: 1440x1080 gives diff 270, a rect from y 135 with height 810;
        // 2560x1080 gives diff 640, a rect from x 320 with width 1920.
        if (currentAspectRatio < targetAspectRatio)
        {
            // Letterbox
            float diff = _prevHeight - (_prevWidth / targetAspectRatio);
            camera.pixelRect = new Rect(0, (int)(diff / 2), (int)_prevWidth, (int)(_prevHeight - diff));
        }
        else
        {
            // Pillarbox
            float diff = _prevWidth - (_prevHeight * targetAspectRatio);
            camera.pixelRect = new Rect((int)(diff / 2), 0, (int)(_prevWidth - diff), _prevHeight);
        }
    }
}
