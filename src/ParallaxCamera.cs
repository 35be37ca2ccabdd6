/*
 * Shifts a layer's local y and orthographic size toward each camera move, dividing the offset from
 * the defaults by distance so larger distances move less.
 */
using UnityEngine;

public class ParallaxCamera : MonoBehaviour
{
    public float distance = 1.0f;
    protected float _defaultY = 13f;
    protected float _defaultZ = 14f;

    // Use this for initialization
    private void Start()
    {
        Singleton<EventManager>.Instance.AddEventListener(CameraEvent.MOVE, _HandleCameraMove);
    }

    private void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(CameraEvent.MOVE, _HandleCameraMove);
        }
    }

    private void _HandleCameraMove(BaseEvent evt)
    {
        // Data is a boxed Vector3 whose y is camera height and whose z is orthographic size, as
        // ZoomCamera dispatches it.
        var pos = (Vector3)evt.data;
        var localPos = gameObject.transform.localPosition;
        localPos.y = ((pos.y - _defaultY) / distance) + _defaultY;
        gameObject.transform.localPosition = localPos;

        camera.orthographicSize = ((pos.z - _defaultZ) / distance) + _defaultZ;
    }
}
