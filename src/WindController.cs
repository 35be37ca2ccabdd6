/*
 * Pushes bricks sideways with a wind force that pulses over a seven-second sine cycle. Each
 * physics step casts two horizontal rays below the tower Height, cycling through 30 ray slots, and
 * records for each slot the brick it hit and where. Every recorded brick then receives the current
 * force at its hit point. Wind turns on at the checkpoint end after the tower first reaches
 * checkpointStartWind, or directly through WIND_STATE_CHANGED. Each checkpoint from
 * checkpointStartWindForceInc onward raises WindForce up to windForceMax, and START_GAME resets
 * all of this.
 */
using UnityEngine;
using System.Collections.Generic;

public class WindController : MonoBehaviour {

    private bool _startWind;
    private bool _towerLevelAcheived;
    private bool _startWindInc;
    private bool _reminded;
    private GameObject _remindTexture;
    private float _windFase;
    public float windfase {
        get { return _windFase; }
    }
    private float _time;
    private float _baseWindForce;
    private float _force;
    private float _forceVariance;
    private int _raycastCount;
    private int _currentRaycastIndex;
    private static float WIND_AREA_HEIGHT = 15;
    private static float WIND_VARIANCE = 1.5f;
    private static float _FASE_DURATION = 7;
    private static int _RAYS_PER_UNIT = 2;
    private Dictionary<int,WindForceInfo> _windForcePositionMap;
    private int _physicsLayerMask;
    private Vector3 _forcePerHit;

    void Start()
    {
        _remindTexture = GameObject.Find("WindRemindTexture");
        _ResetWindState();
        // 15 units at 2 rays per unit gives 30 ray slots, half a unit apart; at two rays per
        // physics step a full sweep takes 15 steps.
        _raycastCount = Mathf.RoundToInt(WIND_AREA_HEIGHT * _RAYS_PER_UNIT);
        _windForcePositionMap = new Dictionary<int, WindForceInfo>();
        _windFase = 0;
        _time = 0;
        _forcePerHit = new Vector3(0, 0, 0);

        _physicsLayerMask = 1 << LayerMask.NameToLayer("Physical");

        // Per-ray variance: 1.5 / 2 = 0.75.
        _forceVariance = WIND_VARIANCE/_RAYS_PER_UNIT;

        Singleton<EventManager>.Instance.AddEventListener("WindForce", _HandleWindUpdated);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleGameStart);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.WIND_STATE_CHANGED, _HandleWindStateChanged);

        // Initialises _force from the WindForce value that _ResetWindState has just set.
        _HandleWindUpdated(null);
    }

    void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener("WindForce", _HandleWindUpdated);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleGameStart);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.WIND_STATE_CHANGED, _HandleWindStateChanged);
        }
    }

    void FixedUpdate()
    {
        if (!_startWind)
        {
            return;
        }

        // Time stops advancing while physics is paused or no game is playing, so the cycle resumes
        // where it stopped.
        if (Singleton<VarManager>.Instance.GetVar<bool>("PHYSICS_PAUSED"))
        {
            return;
        }

        if (NETools.IsNotPlayingGame())
        {
            return;
        }

        _time += Time.deltaTime;
        // Maps time onto 0..1: 0.5 at 0 s, 1 at 1.75 s, 0.5 at 3.5 s, 0 at 5.25 s and 0.5 again at
        // 7 s.
        _windFase = (Mathf.Sin(_time * 2 * Mathf.PI / _FASE_DURATION)+1)/2;

        // The push swings between _force - 0.75 and _force; with WindForce 4, _force is 2 and x
        // runs from 1.25 to 2.
        _forcePerHit.x = (_force - _forceVariance) + _forceVariance * _windFase;

        float baseY = Singleton<VarManager>.Instance.GetVar<float>("Height");
        float unit = 1f/_RAYS_PER_UNIT;
        for (int i = 0; i < 2; i++)
        {
            // Slot i sits i * 0.5 below Height, and the ray runs another 0.5 lower: slot 0 at
            // Height - 0.5, slot 29 at Height - 15.
            float yy =   baseY - _currentRaycastIndex * unit;

            Debug.DrawLine(new Vector3(-10, yy - 0.5f, 5), new Vector3(10, yy - 0.5f, 5), Color.red, 0.005f);
            RaycastHit hit;
            // Runs from x = -10 rightward for 20 units at z = 5, spanning x -10 to 10, and tests
            // only the Physical layer.
            if (Physics.Raycast(new Vector3(-10, yy - 0.5f, 5), Vector3.right, out hit, 20, _physicsLayerMask))
            {
                Brick brick = WBTools.FindComponentInParent<Brick>(hit.collider.gameObject, false);
                // Only bricks that are not frozen and have collided are pushed; any other hit, or
                // a miss, clears the slot so a stale entry stops pushing.
                if (brick != null && !brick.frozen && brick.collided)
                {
                    Vector3 offset = hit.point - brick.transform.position;
                    _windForcePositionMap.Remove(_currentRaycastIndex);
                    // Remove then Add overwrites the slot, where Add alone would throw on an
                    // existing key. The stored offset lets the force follow the moving brick until
                    // this slot is scanned again.
                    _windForcePositionMap.Add(_currentRaycastIndex, new WindForceInfo(brick.gameObject, offset));
                }
                else
                {
                    _windForcePositionMap.Remove(_currentRaycastIndex);
                }
            }
            else
            {
                _windForcePositionMap.Remove(_currentRaycastIndex);
            }
            _currentRaycastIndex++;
            _currentRaycastIndex = _currentRaycastIndex % _raycastCount;
        }

        // Every recorded slot pushes on each physics step, so a brick hit by several rays gets
        // several shares of the force; destroyed bricks compare equal to null and are skipped.
        foreach(WindForceInfo wind in _windForcePositionMap.Values){
            if (wind.brickObject != null)
            {
                Vector3 windForcePosition = wind.brickObject.transform.position + wind.offset;
                if (wind.brickObject.rigidbody == null) {
                    Debug.LogWarning("brickObject.rigidbody is null");
                    continue;
                }
                wind.brickObject.rigidbody.AddForceAtPosition(_forcePerHit, windForcePosition);
                Debug.DrawLine(windForcePosition, windForcePosition + new Vector3(_forcePerHit.x * 2, 0, 0), Color.green, 0.005f);
            }
        }
    }

    private void _HandleWindUpdated(BaseEvent evt) {
        _baseWindForce = Singleton<VarManager>.Instance.GetVar<float>("WindForce");

        // Over the cap, it writes the cap back and returns, leaving _force unchanged in this call.
        if (_baseWindForce > Singleton<SettingsManager>.Instance.windForceMax)
        {
            Singleton<VarManager>.Instance.SetVar<float>("WindForce", Singleton<SettingsManager>.Instance.windForceMax);
            return;
        }

        // The force is split per ray, so WindForce 4 gives 2 per hit.
        _force = _baseWindForce / _RAYS_PER_UNIT;
    }

    private void _HandleCheckpointReached(BaseEvent evt) {
        // Only arms the wind; it starts at the following CHECKPOINT_END.
        if (!_towerLevelAcheived && Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") >= Singleton<SettingsManager>.Instance.checkpointStartWind) {
            _towerLevelAcheived = true;
        }
        if (!_startWindInc && Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") >= Singleton<SettingsManager>.Instance.checkpointStartWindForceInc) {
            _startWindInc = true;
        }

        // From then on every checkpoint adds windForceInc and recomputes the per-ray force.
        if (_startWindInc) {
            Singleton<VarManager>.Instance.AddToVar<float>("WindForce", Singleton<SettingsManager>.Instance.windForceInc);
            _HandleWindUpdated(null);
        }
    }

    private void _HandleGameStart(BaseEvent evt) {
        _ResetWindState();
    }

    private void _HandleCheckpointEnd(BaseEvent evt) {
        _startWind = _towerLevelAcheived;
        // The reminder shows once per game, hides after 3 s through _EndRemind and switches the
        // music; _ResetWindState clears _reminded.
        if (_startWind && !_reminded && _remindTexture != null) {
            _remindTexture.SetActive(true);
            _reminded = true;
            Invoke("_EndRemind", 3f);
            Singleton<AudioManager>.Instance.ChangeBackgroundMusic();
        }
    }

    private void _ResetWindState() {
        _towerLevelAcheived = false;
        _startWind = false;
        _startWindInc = false;
        _reminded = false;
        Singleton<VarManager>.Instance.SetVar<float>("WindForce", Singleton<SettingsManager>.Instance.windForce);
        if (_remindTexture != null) {
            _remindTexture.SetActive(false);
        }
    }

    private void _EndRemind() {
        _remindTexture.SetActive(false);
    }

    private void _HandleWindStateChanged(BaseEvent evt) {
        // The event data must be a boxed bool; null or any other type throws on the cast.
        bool status = (bool)evt.data;
        _startWind = status;
    }

    /// <summary>
    /// A slot record holds the brick's GameObject and the hit point relative to the brick's
    /// position.
    /// </summary>
    struct WindForceInfo{
        public GameObject brickObject;
        public Vector3 offset;

        public WindForceInfo(GameObject brickObjectIn, Vector3 offsetIn){
            brickObject = brickObjectIn;
            offset = offsetIn;
        }

    }
}
