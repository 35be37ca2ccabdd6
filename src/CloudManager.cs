/*
 * Spawns, recolors and recycles background cloud sprites on one parallax layer. Start registers
 * event handlers, finds the layer and its camera, then calls _Reset, which destroys any existing
 * clouds and either creates five clouds when HIGH_QUALITY is set or deactivates the manager. Each
 * cloud gets a random speed and a random position in the layer camera's view, and Update moves
 * clouds that drift past the right edge back to the left. Tower-level changes tween every cloud
 * toward that level's color, and a MAIN to INTRO state change adds two more clouds.
 */
using System;
using System.Collections;
using UnityEngine;
/******************************************************************************
* @file         CloudManager.cs

Manage the cloud sprite behaviors and color updates. On game init, create certain
number of clouds randomly placed in the sky and update clouds colors based on checkpoints
******************************************************************************/
public class CloudManager : MonoBehaviour {
    private GameObject _cloudLayerBack2;
    private GameObject _cloudCameraBack2;

    /// <summary>
    /// Index into both color arrays, taken from TowerLevel only when that level is inside the
    /// arrays' bounds.
    /// </summary>
    private int _currentColorIndex;

    /// <summary>
    /// Each array holds one color, so only TowerLevel 0 passes the range check in
    /// _HandleTowerLevelChange.
    /// </summary>
    private Color[] _foregroundColors = new Color[] {
        new Color(0.831372f, 0.886274f, 0.960784f),
    };
    private Color[] _backgroundColors = new Color[] { 
        new Color(0.831372f, 0.886274f, 0.960784f),
    };
    private ArrayList _clouds;
    void Start () {
        Singleton<EventManager>.Instance.AddEventListener("TowerLevel", _HandleTowerLevelChange);
		Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, _HandleStateChange);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESET_GAME, _HandleResetGame);
        Singleton<EventManager>.Instance.AddEventListener("HIGH_QUALITY", _HandleQualityChanged);
        _clouds = new ArrayList();

        // Both lookups use full hierarchy paths, and _CreateClouds reads the Camera from the
        // second, so it must exist before any clouds are made.
        _cloudLayerBack2 = GameObject.Find("BackgroundParallax/CloudBack2/CloudLayerBack2");
        _cloudCameraBack2 = GameObject.Find("BackgroundParallax/ParallaxCameraContainer/CloudParallaxCameraBack2");

        _Reset();
	}
    //Reset all cloud objects
    private void _Reset() {
        _currentColorIndex = 0;
        if (_clouds != null) {
            foreach (GameObject cloud in _clouds) {
                Destroy(cloud);
            }
        }
        _clouds = new ArrayList();
        // In low quality the whole manager object is deactivated, which stops Update, while the
        // listeners registered in Start still fire.
        if (Singleton<VarManager>.Instance.GetVar<bool>("HIGH_QUALITY")) {
            gameObject.SetActive(true);
            _CreateClouds(0, 5);
        }
        else {
            gameObject.SetActive(false);
        }
    }
    // Create cloud sprites
    private void _CreateClouds(int min, int max) {
        for (int i = min; i < max; i++) {
            // Prefab names cycle through Cloud1 to Cloud11 by index, e.g. i = 6 loads Cloud7, and
            // i = 12 would wrap to Cloud2.
            GameObject prefab = (GameObject)Resources.Load("Game/Clouds/Cloud" + (i % 11 + 1), typeof(GameObject));
            GameObject cloud = (GameObject)Instantiate(prefab, new Vector3(), Quaternion.identity);
            CloudBehaviour behavior = cloud.GetComponent<CloudBehaviour>();
            float velocity = UnityEngine.Random.Range(0.5f, 1f);
            behavior.minY = .3f;
            behavior.maxY = 1.3f;
            behavior.layer = _cloudLayerBack2;
            behavior.layerCamera = _cloudCameraBack2.GetComponent<Camera>();
            // SetColor fixes both the current and the target color, so a later tween starts from
            // this color.
            behavior.SetColor(_backgroundColors[_currentColorIndex]);

            // x is random across the camera's rect x plus its pixel width; y is random between
            // minY and maxY of the rect's top, e.g. height 600 at offset 0 gives 180 to 780
            // pixels, so some clouds start above the view.
            Vector3 screenPos = behavior.layerCamera.ScreenToWorldPoint(new Vector3(UnityEngine.Random.Range(0f, behavior.layerCamera.pixelRect.x + behavior.layerCamera.pixelWidth),
                                                                                UnityEngine.Random.Range((behavior.layerCamera.pixelRect.y + behavior.layerCamera.pixelHeight) * behavior.minY,
                                                                                (behavior.layerCamera.pixelRect.y + behavior.layerCamera.pixelHeight) * behavior.maxY),
                                                                                behavior.layerCamera.nearClipPlane)); ;
            // z 1 is positive, so _HandleTowerLevelChange gives these clouds the background color.
            screenPos.z = 1f;
            behavior.velocityX = velocity;
            cloud.layer = behavior.layer.layer;
            cloud.transform.parent = behavior.layer.transform;

            // Clouds from later batches are shifted left by four sprite widths, e.g. a 2-unit-wide
            // sprite moves 8 units left.
            if (min > 0) {
                screenPos.x -= 4f * cloud.renderer.bounds.size.x;
            }

            cloud.transform.position = screenPos;
            _clouds.Add(cloud);
        }
    }
	void OnDestroy() {
        //Singletons might destroy before this object, make sure check for instance existence
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener("TowerLevel", _HandleTowerLevelChange);
			Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, _HandleStateChange);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESET_GAME, _HandleResetGame);
            Singleton<EventManager>.Instance.RemoveEventListener("HIGH_QUALITY", _HandleQualityChanged);
        }
    }
    /// <summary>
    /// A reset also sets the color index back to 0 and rebuilds the five starting clouds.
    /// </summary>
    private void _HandleResetGame(BaseEvent evt) {
        _Reset();
    }

	private void _HandleTowerLevelChange(BaseEvent evt) {
        int towerLevel = Singleton<VarManager>.Instance.GetVar<int>("TowerLevel");
        if (towerLevel < 0 || towerLevel >= _backgroundColors.Length) {
            return;
        }
        _currentColorIndex = towerLevel;

        foreach (GameObject cloud in _clouds) {
            Vector3 pos = cloud.transform.position;
            CloudBehaviour behavior = cloud.GetComponent<CloudBehaviour>();
            // Positive z selects the background color, otherwise the foreground one; wrapped
            // clouds get z 10 in Update and so also count as background.
            if (pos.z > 0) {
                behavior.TweenToColor(_backgroundColors[_currentColorIndex], 2);
            }
            else {
                behavior.TweenToColor(_foregroundColors[_currentColorIndex], 2);
            }
        }
	}
    private void _HandleStateChange(BaseEvent evt) {
        if (Singleton<VarManager>.Instance.GetVar<bool>("HIGH_QUALITY")) {
            string state = (evt as StateEvent).stateName;
            string prevState = (evt as StateEvent).prevStateName;

            // The two extra clouds use indices 6 and 7 and stay in the list until the next _Reset
            // destroys them.
            if (state == "INTRO" && prevState == "MAIN") {
                _CreateClouds(6, 8);
            }
        }
    }
	// Update is called once per frame
	void Update () {
        foreach (GameObject cloud in _clouds) {
            CloudBehaviour behavior = cloud.GetComponent<CloudBehaviour>();
            Camera cloudCamera = behavior.layerCamera;
            // World x of the layer camera's right edge, recomputed for each cloud on every frame.
            Vector3 rightOfScreen = cloudCamera.ScreenToWorldPoint(new Vector3(cloudCamera.pixelRect.x + cloudCamera.pixelWidth, 0,
                                                                              cloudCamera.nearClipPlane));
            Vector3 pos = cloud.transform.position;

            //Move the cloud back to the other side of the screen.
            if (pos.x > rightOfScreen.x + cloud.renderer.bounds.size.x / 2) {
                // When a cloud's x passes the right edge by half its width, it is placed at the
                // left edge at a new random height, then moved half its width further left.
                Vector3 correctedPos = cloudCamera.ScreenToWorldPoint(new Vector3(0,
                                                                                    UnityEngine.Random.Range((behavior.layerCamera.pixelRect.y + behavior.layerCamera.pixelHeight) * behavior.minY,
                                                                                    (behavior.layerCamera.pixelRect.y + behavior.layerCamera.pixelHeight) * behavior.maxY),
                                                                                    cloudCamera.nearClipPlane));
                correctedPos.z = 10;
                correctedPos.x -= cloud.renderer.bounds.size.x / 2;
                cloud.transform.position = correctedPos;
            }
        }
	}

    /// <summary>
    /// Turning quality on rebuilds the clouds; turning it off destroys them and deactivates the
    /// manager.
    /// </summary>
    private void _HandleQualityChanged(BaseEvent e) {
        _Reset();
    }
}
