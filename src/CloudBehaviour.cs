using System.Collections;
using UnityEngine;

/******************************************************************************
* @file         CloudBehaviour.cs

Give cloud sprite a background normal speed movement, wind makes clouds move faster
******************************************************************************/
public class CloudBehaviour : MonoBehaviour {
    public float velocityX;
    public GameObject layer;
    public Camera layerCamera;
    public float minY;
    public float maxY;
    protected float _colorTweenValue = 1;
    protected Color _currentColor;
    protected Color _targetColor;


    private WindController _windController;
    private bool _enabled;

    void Start() {
        // legacy: apparently some did not have this GameObject
        GameObject wind = GameObject.Find("Wind");
        if (wind != null) {
            _windController = wind.GetComponent<WindController>();
        }
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleGameStart);
    }
    //remove all listeners   
    void OnDestroy(){
        if (Singleton<EventManager>.Instance) {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleGameStart);
        }
    }
    void Update() {

        // Clouds stay still while physics is paused and until wind is enabled at a checkpoint.
        if (Singleton<VarManager>.Instance.GetVar<bool>("PHYSICS_PAUSED") || !_enabled)
            return;
        // legacy: apparently some did not have this GameObject
        float windPow = 1;
        if (_windController != null) {
            // Wind phase offsets the base speed by 0.5. Without a wind object, clouds move at
            // plain velocityX.
            windPow = _windController.windfase + 0.5f;   
        }
        Vector3 pos = gameObject.transform.position;
        pos.x += windPow * velocityX * Time.deltaTime;
        gameObject.transform.position = pos;
    }

    /* Create tween animation to change the color of the sprite
     * @param color Change to this color during the animation
     * @param time Animation duration
     */
    public void TweenToColor(Color color, float time = 2) {
        _targetColor = color;
        // Restarting at 0 means a new tween always blends from _currentColor, even if a previous
        // tween was cut short.
        _colorTweenValue = 0;
        _UpdateColor();
        Hashtable hash = new Hashtable();
        hash.Add("time", time);
        hash.Add("from", 0);
        hash.Add("to", 1);
        // Ignoring time scale keeps colour changes running while the game is slowed or paused.
        hash.Add("ignoretimescale", true);
        hash.Add("easetype", "linear");
        hash.Add("onupdate", "_HandleTweenUpdate");
        hash.Add("onupdatetarget", gameObject);
        hash.Add("oncomplete", "_HandleTweenComplete");
        hash.Add("oncompletetarget", gameObject);
        iTween.ValueTo(gameObject, hash);
    }
    /*
     * Set direct the color of the cloud sprite
     * @param color The color to set 
     */
    public void SetColor(Color color){
        _currentColor = color;
        _targetColor = color;
        tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
        sprite.color = color;
        // Setting both colours equal with the tween value at 1 makes later _UpdateColor calls hold
        // this colour.
        _colorTweenValue = 1;
        _UpdateColor();
    }
    //If the cloud is changing color, animate all value changes
    protected void _HandleTweenUpdate(float val) {
        _colorTweenValue = val;
        _UpdateColor();
    }
    //Change the color of the tk2D sprite based on the given sprite
    protected virtual void _UpdateColor() {
        Color result = Color.Lerp(_currentColor, _targetColor, _colorTweenValue);
        tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
        sprite.color = result;
    }
    //On tweening finished call back, set the current color to the desired color
    private void _HandleTweenComplete() {
        _currentColor = _targetColor;
    }
    private void _HandleCheckpointReached(BaseEvent evt){
        // Wind switches on once, at the first checkpoint whose tower level reaches the configured
        // start; only a game start turns it off again.
        if (!_enabled && Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") >= Singleton<SettingsManager>.Instance.checkpointStartWind) {
            _enabled = true;
        }
    }
    private void _HandleGameStart(BaseEvent evt){
        _enabled = false;
    }
}
