/*
 * Moves a floating character beside the tower. Each frame, Update chooses a side from enemies,
 * tutorial state and the current brick's x, retargets the height from the "Height" variable, and
 * eases x and y separately through _easeInOutQuad. Start, the move methods and the event handlers
 * write shared start, target and start-time fields that Update then reads. Idling resumes only
 * when neither move is running. State events reposition the character at INTRO and on reset, or
 * send it to a fixed viewport spot at BASK, where its scale follows the camera zoom.
 */
using UnityEngine;
public class FloatingCharacterPositioner : MonoBehaviour {
    private enum Direction {
        LEFT, RIGHT, UP, DOWN
    }
    private const float _OFFSET_FROM_TOWER_TOP = 4.0f;
    /// <summary>
    /// The character rests at x = +5.9 or -5.9; the same value scales the dip applied in Update,
    /// which is zero at these two x values.
    /// </summary>
    private const float _HORIZONTAL_OFFSET_FROM_CENTER = 5.9f;
    /// <summary>
    /// A brick beyond ±2 on the character's side sends it across to the other side.
    /// </summary>
    private const float _CURRENT_BRICK_TOGGLE_X = 2.0f;
    private const float _IDLE_OFFSET_FACTOR_X = 0.25f;
    private const float _IDLE_OFFSET_FACTOR_Y = 0.50f;
    private const float _HORIZONTAL_MOVEMENT_DURATION = 1.2f;
    private const float _VERTICAL_MOVEMENT_DURATION = 1.5f;
    private const float _HORIZONTAL_MOVEMENT_ARC_HEIGHT = 1.8f;
    /// <summary>
    /// Viewport coordinates, from 0 to 1, of the spot the character flies to in the BASK state.
    /// </summary>
    private const float _BASK_STATE_X_POS = 0.88f;
    private const float _BASK_STATE_Y_POS = 0.65f;
    public BrickManager brickManager;
    public ParticleSystem cloudParticleEmitter;
    /// <summary>
    /// Horizontal and vertical moves can run at the same time; _idling is set again only after both
    /// have finished, or by a reset.
    /// </summary>
    private bool _idling;
    private bool _movingVertically;
    private bool _movingHorizontally;
    /// <summary>
    /// Position without the arc dip or the idle offset; each frame's eased result is written back
    /// here, so the dip and the offset never add up over frames.
    /// </summary>
    private Vector3 _idlingBasePosition;
    private Vector3 _idlingOffset;
    private float _horizontalMovementStartX;
    private float _verticalMovementStartY;
    private float _horizontalMovementTargetX;
    private float _verticalMovementTargetY;
    private float _idlingTimePassed;
    private float _verticalMovementStartTime;
    private float _horizontalMovementStartTime;
    private Vector3 _originalScale;
    private ZoomCamera _zoomCamera;
    /// <summary>
    /// Child objects whose tk2dSprite is flipped to face the character left or right.
    /// </summary>
    private string[] _spriteAnimatorNames = new string[] { "Hat", "Mask", "Outfit", "Staff", "Swoosh" };
    /// <summary>
    /// Last height passed to RiseEffect, used to size the rise reaction.
    /// </summary>
    private float _oldHeight;
    private bool _flipped;
    public bool flipped { get { return _flipped; } }
    /// <summary>
    /// Targets start equal to the current position, so no move begins until Update finds a reason.
    /// The character starts flipped, matching the right-hand start spot used by _PositionAtStart.
    /// </summary>
    void Start() {
        _oldHeight = _OFFSET_FROM_TOWER_TOP;
        _idlingTimePassed = 0;
        _idlingOffset = new Vector3();
        _enableIdling(transform.position);
        _movingVertically = false;
        _movingHorizontally = false;
        _horizontalMovementStartX = transform.position.x;
        _verticalMovementStartY = transform.position.y;
        _horizontalMovementTargetX = transform.position.x;
        _verticalMovementTargetY = transform.position.y;
        _originalScale = transform.localScale;
        _zoomCamera = Camera.main.GetComponent<ZoomCamera>();
        Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, _HandleStateChange);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESET_GAME, _HandleResetGame);
        _flipCharacterHorizontally(true);
    }
    /// <summary>
    /// Plays a reaction sized by the rounded rise since the last call. For example, 13 after 10
    /// gives delta 3 and CloudPoint; 2 gives Action and 4 gives both. A rise of 1, anything above
    /// 4, or a drop plays nothing. _oldHeight is updated on every call, so each rise plays only
    /// once.
    /// </summary>
    private void RiseEffect(float upHeight) {
        int delta = Mathf.RoundToInt(upHeight - _oldHeight);
        if (delta > 0) {
            CharacterAnimator anim = GetComponent<CharacterAnimator>();
            if (anim != null) {
                switch (delta) {
                    case 1:
                        break;
                    case 2:
                        anim.Action();
                        break;
                    case 3:
                        anim.CloudPoint();
                        break;
                    case 4:
                        anim.Action();
                        anim.CloudPoint();
                        break;
                }
            }
        }
        _oldHeight = upHeight;
    }
    void OnDestroy() {
        // Removal runs only while an EventManager instance exists.
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, _HandleStateChange);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESET_GAME, _HandleResetGame);
        }
    }
    void Update() {
        // While enemies are active, or during an INTRO tutorial, the character is kept on the
        // right side. Otherwise it crosses away from the current brick.
        if (Singleton<EnemyManager>.Instance.HasActiveEnemies() || ((Singleton<StateManager>.Instance.state == "INTRO") && Singleton<TutorialsManager>.Instance.hasActiveTutorial)) {
            if (_horizontalMovementTargetX < 0) {
                _StartHorizontalMove(Direction.RIGHT);
            }
        } else if (brickManager.currentBrick) {
            // Example: sitting on the left (target -5.9) with the brick at x = -3 sends it right;
            // a brick between -2 and 2 leaves it where it is.
            if (_horizontalMovementTargetX < 0) {
                if (brickManager.currentBrick.transform.position.x < -_CURRENT_BRICK_TOGGLE_X) {
                    _StartHorizontalMove(Direction.RIGHT);
                }
            }
            else if (_horizontalMovementTargetX > 0) {
                if (brickManager.currentBrick.transform.position.x > _CURRENT_BRICK_TOGGLE_X) {
                    _StartHorizontalMove(Direction.LEFT);
                }
            }
        }
        if (Singleton<StateManager>.Instance.state != "BASK") {
            float upHeight = Singleton<VarManager>.Instance.GetVar<float>("Height") + _OFFSET_FROM_TOWER_TOP;
            RiseEffect(Singleton<VarManager>.Instance.GetVar<float>("Height"));
            // Comparing rounded values keeps small height changes from restarting the move. A real
            // change restarts the ease from the current base y, so a new target mid-move continues
            // from where the character is.
            if (Mathf.Round(_verticalMovementTargetY) != Mathf.Round(upHeight)) {
                _verticalMovementStartTime = Time.time;
                _verticalMovementStartY = _idlingBasePosition.y;
                _verticalMovementTargetY = upHeight;
                _movingVertically = true;
            }
        }
        Vector3 newPosition = _idlingBasePosition;
        if (_movingHorizontally) {
            _idling = false;
            newPosition = _moveHorizontally(newPosition);
            // Once the duration has passed, the sprite faces inward: flipped on the right (x > 0),
            // unflipped on the left.
            if (Time.time - _horizontalMovementStartTime > _HORIZONTAL_MOVEMENT_DURATION) {
                _flipCharacterHorizontally(newPosition.x > 0);
                _stopCloudParticleEmission();
                _movingHorizontally = false;
                // Idling resumes only when the other axis has also finished.
                if (!_movingVertically) {
                    _enableIdling(newPosition);
                }
            }
        }
        if (_movingVertically) {
            _idling = false;
            newPosition = _moveVertically(newPosition);
            if (Time.time - _verticalMovementStartTime > _VERTICAL_MOVEMENT_DURATION) {
                _movingVertically = false;
                if (!_movingHorizontally) {
                    _enableIdling(newPosition);
                }
            }
        }
        // sin(t) on x and sin(2t) on y trace a figure-eight with half-widths 0.25 and 0.5. While
        // not idling, the last offset is kept, not cleared.
        if (_idling) {
            _idlingTimePassed += Time.deltaTime;
            _idlingOffset.x = Mathf.Sin(_idlingTimePassed * 1.0f) * _IDLE_OFFSET_FACTOR_X;
            _idlingOffset.y = Mathf.Sin(_idlingTimePassed * 2.0f) * _IDLE_OFFSET_FACTOR_Y;
        }
        _idlingBasePosition = newPosition;
        if (Singleton<StateManager>.Instance.state != "BASK") {
            // Lowers the drawn y by (1 - (|x|/5.9)^2) * 1.8: that is 1.8 at x = 0, 1.35 at x =
            // 2.95 and nothing at the side spots, so a crossing sags through the middle. BASK
            // skips this.
            newPosition.y -= ((1.0f - Mathf.Pow(Mathf.Abs(newPosition.x) / _HORIZONTAL_OFFSET_FROM_CENTER, 2))) * _HORIZONTAL_MOVEMENT_ARC_HEIGHT;
        }
        newPosition += _idlingOffset;
        transform.position = newPosition;
        Vector3 newScale = _originalScale;
        if (Singleton<StateManager>.Instance.state == "BASK") {
            // Dividing by the zoom factor keeps the on-screen size constant while the camera
            // zooms. The targets below follow the viewport spot as the camera changes.
            float zoomFactor = _zoomCamera.zoomFactor;
            newScale = new Vector3(_originalScale.x / zoomFactor, _originalScale.y / zoomFactor, 1);
            Vector3 screenPosition = new Vector3(_BASK_STATE_X_POS * Vector3.right.x, _BASK_STATE_Y_POS * Vector3.up.y, 0);
            Vector3 worldPosition = _zoomCamera.camera.ViewportToWorldPoint(screenPosition);
            if (_movingHorizontally) {
                _horizontalMovementTargetX = worldPosition.x;
            }
            if (_movingVertically) {
                _verticalMovementTargetY = worldPosition.y;
            }
        }
        transform.localScale = newScale;
    }
    /// <summary>
    /// Eases from the current base x to ±5.9 and turns the sprite toward the travel direction at
    /// once.
    /// </summary>
    private void _StartHorizontalMove(Direction direction) {
        _horizontalMovementStartTime = Time.time;
        _horizontalMovementStartX = _idlingBasePosition.x;
        _horizontalMovementTargetX = (direction == Direction.LEFT ? -1 : 1) * _HORIZONTAL_OFFSET_FROM_CENTER;
        _flipCharacterHorizontally(direction == Direction.LEFT);
        _startCloudParticleEmission();
        _movingHorizontally = true;
        _idling = false;
    }
    private void _enableIdling(Vector3 idlingBasePosition) {
        _idlingBasePosition = idlingBasePosition;
        _idling = true;
    }
    /// <summary>
    /// Both move methods pass the elapsed time, the start and the signed distance to the target
    /// into _easeInOutQuad.
    /// </summary>
    private Vector3 _moveHorizontally(Vector3 newPosition) {
        newPosition.x = _easeInOutQuad(Time.time - _horizontalMovementStartTime,
                                       _HORIZONTAL_MOVEMENT_DURATION,
                                       _horizontalMovementStartX,
                                       _horizontalMovementTargetX - _horizontalMovementStartX);
        return newPosition;
    }
    private Vector3 _moveVertically(Vector3 newPosition) {
        newPosition.y = _easeInOutQuad(Time.time - _verticalMovementStartTime,
                                       _VERTICAL_MOVEMENT_DURATION,
                                       _verticalMovementStartY,
                                       _verticalMovementTargetY - _verticalMovementStartY);
        return newPosition;
    }
    /// <summary>
    /// Looks up each named child sprite on every call and sets its FlipX; the value is also exposed
    /// through flipped.
    /// </summary>
    private void _flipCharacterHorizontally(bool horizontallyFlipped) {
        _flipped = horizontallyFlipped;
        foreach (string name in _spriteAnimatorNames) {
            tk2dSprite sprite = WBTools.FindInChildrenByName<tk2dSprite>(gameObject, name);
            sprite.FlipX = horizontallyFlipped;
        }
    }
    private void _HandleStateChange(BaseEvent evt) {
        string stateName = (evt as StateEvent).stateName;
        // At INTRO, except in TASK games, the character is reset, shown with a POOF effect, and
        // waves after one second.
        if (stateName == "INTRO" && Singleton<GameManager>.Instance.gameType != GameType.TASK) {
            _PositionAtStart();
            this.gameObject.SetActive(true);
            Singleton<ResourceManager>.Instance.InstantiateByName("POOF", this.gameObject.transform.position, null);
            // Invoke calls the method by name, so this string must match DoWave.
            this.Invoke("DoWave", 1f);
        }
        if (stateName == "BASK") {
            _HandleBaskState();
        }
    }

    void DoWave() {
        CharacterAnimator anim = GetComponent<CharacterAnimator>();
        if (anim != null) {
            anim.Wave();
        }
    }

    /// <summary>
    /// Starts both moves at once toward the viewport spot (0.88, 0.65), converted to world space.
    /// Update keeps retargeting both moves while BASK lasts.
    /// </summary>
    private void _HandleBaskState() {
        Vector3 screenPosition = new Vector3(_BASK_STATE_X_POS, _BASK_STATE_Y_POS, 0);
        Vector3 worldPosition = _zoomCamera.camera.ViewportToWorldPoint(screenPosition);
        _horizontalMovementTargetX = worldPosition.x;
        _horizontalMovementStartTime = Time.time;
        _horizontalMovementStartX = _idlingBasePosition.x;
        _verticalMovementTargetY = worldPosition.y;
        _verticalMovementStartTime = Time.time;
        _verticalMovementStartY = _idlingBasePosition.y;
        _startCloudParticleEmission();
        _movingHorizontally = true;
        _movingVertically = true;
        _idling = false;
    }
    private void _HandleResetGame(BaseEvent evt) {
        _PositionAtStart();
        // INFINITE games hide the character after a reset; INTRO shows it again.
        if (Singleton<GameManager>.Instance.gameType == GameType.INFINITE) {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Places the character at the right-hand spot, tower height plus 4. It cancels all moves,
    /// resets idling and scale, and sets the targets equal to the position, so Update starts from
    /// rest.
    /// </summary>
    private void _PositionAtStart() {
        Vector3 newPosition = _idlingBasePosition;
        newPosition.x = _HORIZONTAL_OFFSET_FROM_CENTER;
        newPosition.y = Singleton<VarManager>.Instance.GetVar<float>("Height") + _OFFSET_FROM_TOWER_TOP;
        _movingHorizontally = false;
        _movingVertically = false;
        _flipCharacterHorizontally(true);
        _idlingTimePassed = 0;
        _idlingOffset = new Vector3();
        _enableIdling(newPosition);
        transform.position = newPosition;
        _horizontalMovementStartX = newPosition.x;
        _verticalMovementStartY = newPosition.y;
        _horizontalMovementTargetX = newPosition.x;
        _verticalMovementTargetY = newPosition.y;
        _idlingBasePosition = newPosition;
        _stopCloudParticleEmission();
        transform.localScale = _originalScale;
    }
    private void _startCloudParticleEmission() {
    }
    private void _stopCloudParticleEmission() {
    }
    /// <summary>
    /// Quadratic ease-in-out over [0, duration]: the first half accelerates and the second half
    /// decelerates. With duration 1.2 and time 0.3, t becomes 0.5 and the result is start +
    /// change/8; at time 1.2 the result is start + change.
    /// </summary>
    private float _easeInOutQuad(float timePassed, float duration, float startValue, float changeInValue) {
        timePassed /= duration / 2;
        if (timePassed < 1.0f) {
            return changeInValue / 2 * timePassed * timePassed + startValue;
        }
        timePassed--;
        return -changeInValue / 2 * (timePassed * (timePassed - 2) - 1) + startValue;
    }
}
