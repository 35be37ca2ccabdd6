/*
 * Keeps a GUI label over a falling brick. Each frame it projects the brick into the GUI camera's
 * space, clamps the result to a visible band, and reveals a danger marker after a short delay. The
 * label destroys itself and lowers brickManager.labelCount once the brick stops falling or is
 * gone.
 */
using UnityEngine;

public class DangerLabelBehaviour : MonoBehaviour {




    private Brick _brick;

    private GameObject _dangerMarker;
    //-------------------------------------------------
    #region Variables
    [HideInInspector]
    public BrickManager brickManager;
    //-------------------------------------------------
    #endregion






    private Camera _guiCamera;
    //-------------------------------------------------
    private void Start() {

        transform.localPosition = new Vector3(0, +25, 0);
        transform.localScale = new Vector3(1, 1, 1);

        _guiCamera = GameObject.Find("GuiCamera").camera;
        _dangerMarker = WBTools.FindChildByName(gameObject, "DangerMarker");
        // The marker starts hidden; Update reveals it later.
        _dangerMarker.SetActive(false);
        // The brick can be assigned before Start runs, and placing the label now replaces the
        // local offset set just above.
        if (_brick != null) {
            _SetPosition();
        }

    }
    //-------------------------------------------------
    private void OnDestroy() {
        CancelInvoke("_ShowDangerMarker");
    }
    //-------------------------------------------------
    #region Properties
    [HideInInspector]
    public Brick brick {
        get { return _brick; }
        set { _brick = value; }


    }
    // -------------------------------------------------
    private void Update() {

        if (brick != null) {

            // Each frame the marker is still hidden schedules another reveal 0.4 s later, so it
            // first shows about 0.4 s after the first frame.
            if (_dangerMarker.activeSelf == false) {
                Invoke("_ShowDangerMarker", 0.4f);
            }
            

            _SetPosition();

            // The label is destroyed either when the brick lands or when it is gone, and each
            // branch lowers labelCount once.
            if (brick.IsFalling() == false) {
                brickManager.labelCount--;
                brick.hasLabel = false;
                Destroy(gameObject);
            }

        }

        else {
            brickManager.labelCount--;
            Destroy(gameObject);
        }
    }
    //-------------------------------------------------
    private void _ShowDangerMarker() {
        _dangerMarker.SetActive(true);
    }
    //-------------------------------------------------
    private void _SetPosition() {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(new Vector3(brick.transform.position.x, brick.transform.position.y, Camera.main.nearClipPlane));









        Vector3 guiPos = _guiCamera.ScreenToWorldPoint(screenPos);






















        // Clamps to a band of the GUI camera's space. For example, a projected point at (0.8,
        // -1.2) ends up at (0.6, -0.99).
        if (guiPos.y < -0.99f) {
            guiPos.y =  -0.99f;
        }
        if (guiPos.x < -0.6f) {
            guiPos.x = -0.6f;
        }
        else if (guiPos.x > 0.6f) {
            guiPos.x = 0.6f;
        }
        transform.position = guiPos;
    }
    #endregion





    //-------------------------------------------------


}
