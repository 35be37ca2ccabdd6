/*
 * Drives the main camera's vertical position and orthographic size. Each LateUpdate picks a target
 * pair: fixed values in menu states, a zoomed-out view sized to the tower, a view following the
 * tower top, or a rising height while a checkpoint freezes. setTransform stores a changed target
 * and restarts the Lerp coroutine. Each Lerp step goes through the cameraPos setter, which moves
 * this camera and its mirrors, dispatches the CameraEvent.MOVE that ParallaxCamera listens to, and
 * stores the view's bottom edge as CameraHeight.
 */
using UnityEngine;
using System.Collections;

public class ZoomCamera : MonoBehaviour
{
    private const int DEFAULT_SCREEN_HEIGHT = 1136;	// taken from new 4" ipod - this is the target height, but our actual min height may be below this to account for larger (android) devices

    private const int MIN_SCREEN_HEIGHT = 960;		// taken from iphone4s, we dont fully support anything smaller than this
    private const int MAX_SCREEN_HEIGHT = 1920;		// max supported ht (assuming 2x dev for hd scale)    

    private const int DEFAULT_CAMERA_SIZE = 14;
    private const int BACKGROUND_CAMERA_SCALE = 12;

    private const float _HORIZONTAL_OFFSET_BUFFER = 3.0f;

    public Camera bgcamera;
    public BrickManager brickManager;
    public float moveDuration = 0.5f;
    public Camera[] mirrorCameras;

    private float _prevWidth;
    private float _prevHeight;

    private float _prevScaleX = 1.0f;
    private float _prevScaleY = 1.0f;

    /// <summary>
    /// _minSize and _minY come from setCameraValues; _prevSize and _prevY hold the current tween
    /// target, not the current camera values.
    /// </summary>
    private float _minSize;
    private float _minY;
    private float _zoomedOutPaddingBottom;
    private bool _zoom = false;
    private float _prevSize;
    private float _prevY;

    private bool _checkpointFreezing;
    private float _freezingHeight;

    private Vector3 _cameraPos = new Vector3(0.0f, 0.0f, 0.0f);

    // Use this for initialization
    private void Start()
    {
        // setCameraValues runs first because Reset snaps the camera to _minY and _minSize.
        setCameraValues();
        Reset();

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_BEGIN_FREEZING, _HandleFreezing);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, _HandleSolidified);
    }

    private void OnDestroy()
    {
        if (Singleton<EventManager>.Instance)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_BEGIN_FREEZING, _HandleFreezing);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, _HandleSolidified);
        }
    }

    private void _HandleFreezing(BaseEvent evt)
    {
        _checkpointFreezing = true;
        // The event data is unboxed as the float height difference.
        MoveToButtomOfFreezingBase((float)evt.data);
    }

    private void _HandleSolidified(BaseEvent evt)
    {
        _checkpointFreezing = false;
    }

    private void MoveToButtomOfFreezingBase(float heightDiff)
    {
        float height = Singleton<VarManager>.Instance.GetVar<float>("Height");
        if (height < Singleton<SettingsManager>.Instance.minTowerHeight)
        {
            height = Singleton<SettingsManager>.Instance.minTowerHeight;
        }
		
        float bheight = height + Singleton<SettingsManager>.Instance.brickSpawnOffset - 1;

        // Example: height 30 and spawn offset 4 give bheight 33; with _minSize 14, top offset 2
        // and heightDiff 5 the start is 33 - 14 + 2 - 5 = 16, raised to _minY if lower.
        _freezingHeight = bheight - _minSize + Singleton<SettingsManager>.Instance.cameraTopOffset - heightDiff;
        if (_freezingHeight < _minY)
        {
            _freezingHeight = _minY;
        }

        setTransform(_minSize, _freezingHeight);
    }

    public void Reset()
    {
        // Zeroing the stored target makes the next setTransform call count as a change and start a
        // tween.
        StopAllCoroutines();
        _prevSize = 0;
        _prevY = 0;
        _prevScaleX = 1.0f;
        _prevScaleY = 1.0f;
        _zoom = false;

        // Assigning cameraPos directly snaps without tweening and still dispatches a move event.
        cameraPos = new Vector3
        {
            y = _minY,
            z = _minSize
        };

        scaleBackgroundDown(cameraPos.y, cameraPos.z);

        _checkpointFreezing = false;
        _freezingHeight = 0;
    }

    private void setCameraValues()
    {
        _prevWidth = Screen.width;
        _prevHeight = Screen.height;

        int screenHeight = Singleton<SettingsManager>.Instance.screenHeight;
        // Integer division: screen height 1920 gives 26880 / 1136 = 23, halved to 11.5 and raised
        // to 14; 3408 gives 42, halved to 21.
        _minSize = (DEFAULT_CAMERA_SIZE * screenHeight) / DEFAULT_SCREEN_HEIGHT;
        _minSize *= 0.5f; // scaled to world

        if (_minSize < DEFAULT_CAMERA_SIZE)
        {
            _minSize = DEFAULT_CAMERA_SIZE;
        }

        _minY = _minSize;
        // With _minY equal to _minSize, this padding is 0.
        _zoomedOutPaddingBottom = _minSize - _minY;
    }

    // Update is called once per frame
    private void LateUpdate()
    {
        // On a resize the tween restarts toward the existing target from wherever the camera is.
        if (Screen.width != _prevWidth || _prevHeight != Screen.height)
        {
            setCameraValues();
            tweenCamera();
        }

        if (_checkpointFreezing)
        {
            // Scaled by deltaTime so the rise per second does not depend on frame rate; once it
            // reaches Height, the camera keeps its last target until CHECKPOINT_SOLIDIFIED clears
            // the flag.
            _freezingHeight += Singleton<SettingsManager>.Instance.checkpointSpeedPerSecond * Time.deltaTime;

            if (_freezingHeight < Singleton<VarManager>.Instance.GetVar<float>("Height"))
            {
                setTransform(_minSize, _freezingHeight);
            }
        }
        else
        {
            var height = Singleton<VarManager>.Instance.GetVar<float>("Height");
            if (height < Singleton<SettingsManager>.Instance.minTowerHeight)
            {
                height = Singleton<SettingsManager>.Instance.minTowerHeight;
            }
		
            var bheight = height + Singleton<SettingsManager>.Instance.brickSpawnOffset - 1;

            // Menu-like states always use size 15 at y 14.
            if (Singleton<StateManager>.Instance.state == "MAIN"
                || Singleton<StateManager>.Instance.state == "START"
                || Singleton<StateManager>.Instance.state == "MENU"
                || Singleton<StateManager>.Instance.state == "SUB_MENU"
                || Singleton<StateManager>.Instance.state == "LOADING"
                || Singleton<StateManager>.Instance.state == "MISSION_UPDATE")
            {
                setTransform(DEFAULT_CAMERA_SIZE + 1, DEFAULT_CAMERA_SIZE);
            }
            else if (_zoom)
            {
                // Example with padding 0: height 80 and zoom factor 2 give 20, so size 20 at y 19;
                // height 40 gives 10, raised to _minSize.
                float targetViewHeight = (height + _zoomedOutPaddingBottom) * 0.5f;
                targetViewHeight /= Singleton<SettingsManager>.Instance.cameraBaskZoomFactor;
                if (targetViewHeight < _minSize)
                {
                    targetViewHeight = _minSize;
                }

                float newY = targetViewHeight - _zoomedOutPaddingBottom - 1;
                setTransform(targetViewHeight, newY);

            }
            else
            {
                // Follows the top of the tower. The value never drops below _minY.
                float newY = bheight - _minSize + Singleton<SettingsManager>.Instance.cameraTopOffset;

                if (newY < _minY)
                {
                    newY = _minY;
                }
			
                setTransform(_minSize, newY);
            }
        }
    }

    private void setTransform(float sizeIn, float yIn)
    {
        // Comparing against the stored target stops an unchanged target from restarting the tween
        // every frame.
        if (_prevSize != sizeIn || _prevY != yIn)
        {
            _prevY = yIn;
            _prevSize = sizeIn;
            tweenCamera();
        }
    }

    /// <summary>
    /// Starts from the camera's present y and size, so an interrupted tween continues smoothly;
    /// Vector3.Lerp clamps t to 1 when the last step overshoots zero.
    /// </summary>
    private IEnumerator Lerp(float time)
    {
        var sourceVector = new Vector3();

        sourceVector.y = gameObject.transform.localPosition.y;
        sourceVector.z = camera.orthographicSize;
        var targetVector = new Vector3();
        targetVector.y = _prevY;
        targetVector.z = _prevSize;

        float originalTime = time;
        // The background scale may only grow before the tween, and it is set to the final values
        // once the tween ends.
        scaleBackgroundUp(_prevY, _prevSize);
		
        while (time > 0)
        {
            time -= Time.deltaTime;

            Vector3 resultVector = Vector3.Lerp(sourceVector, targetVector, 1.0f - (time / originalTime));
            cameraPos = resultVector;

            yield return null;
        }	
        scaleBackgroundDown(_prevY, _prevSize);
    }

    private void tweenCamera()
    {
        // Only one tween runs at a time.
        StopAllCoroutines();
        StartCoroutine(Lerp(moveDuration));
    }

    private Vector3 cameraPos
    {
        get { return _cameraPos; }

        // Only local y changes here; the mirror cameras copy this camera's whole local position
        // and size.
        set
        {
            _cameraPos = value;

            var localPosition = gameObject.transform.localPosition;
            localPosition.y = _cameraPos.y;
            gameObject.transform.localPosition = localPosition;
            camera.orthographicSize = _cameraPos.z;

            foreach (Camera cam in mirrorCameras)
            {
                cam.transform.localPosition = this.transform.localPosition;
                cam.orthographicSize = this.camera.orthographicSize;
            }
			
            Singleton<EventManager>.Instance.DispatchEvent(new CameraEvent(CameraEvent.MOVE, _cameraPos));
			
            // CameraHeight is the view's bottom edge: y 20 with size 14 gives 6.
            Singleton<VarManager>.Instance.SetVar<float>("CameraHeight", localPosition.y - camera.orthographicSize);
        }
    }

    private void scaleBackgroundUp(float pos, float ortSize)
    {
        float topY = pos + ortSize;

        // Example: size 14 and y 20 give scaleX ceil(1.4) + 1 = 3 and scaleY ceil(34 / 20) + 1 =
        // 3.
        float scaleX = Mathf.Ceil(ortSize / 10.0f) + 1;
        float scaleY = Mathf.Ceil(topY / 20.0f) + 1;

        if (_prevScaleX < scaleX || _prevScaleY < scaleY)
        { // dont need to scale down
            scaleTo(scaleX, scaleY);
        }
    }

    private void scaleBackgroundDown(float pos, float ortSize)
    {
        float topY = pos + ortSize;

        float scaleX = Mathf.Ceil(ortSize / 10.0f) + 1;
        float scaleY = Mathf.Ceil(topY / 20.0f) + 1;

        scaleTo(scaleX, scaleY);
    }

    private void scaleTo(float scaleX, float scaleY)
    {
        _prevScaleX = scaleX;
        _prevScaleY = scaleY;
    }

    public float getTop()
    {
        return camera.transform.localPosition.y + camera.orthographicSize;
    }

    public void zoomToggle()
    {
        _zoom = !_zoom;
    }

    public void setZoom(bool v)
    {
        _zoom = v;
    }

    public void gameOver()
    {
        _zoom = true;
    }

    public float zoomedOutDiff
    {
        // Measured against the stored target size, so zooming out to 28 gives 14.
        get { return _prevSize - DEFAULT_CAMERA_SIZE; }
    }

    public float zoomFactor
    {
        // Below 1 when zoomed out: size 28 gives 0.5.
        get { return DEFAULT_CAMERA_SIZE / camera.orthographicSize; }
    }

    public float targetZoomFactor
    {
        get { return DEFAULT_CAMERA_SIZE / _prevSize; }
    }

    public static bool IsRetinaIpad()
    {
        return false;
    }

    public static bool IsTablet()
    {
        // Converts the pixel screen size to inches with FingerGestures and treats the device as a
        // tablet when the width exceeds 3.3 inches.
        Vector2 inches = FingerGestures.Convert(new Vector2(Screen.width, Screen.height), DistanceUnit.Pixels, DistanceUnit.Inches);
        return inches.x > 3.3f;
    }
}
