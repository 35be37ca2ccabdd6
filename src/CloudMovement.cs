/*
 * Slides the object along world x at speed units per second. When maxDriftDistance is positive,
 * moving farther than that from the starting x removes only this component, so the object stops
 * moving but stays in the scene.
 */
using UnityEngine;

public class CloudMovement:MonoBehaviour
{

    public float speed;

    public float maxDriftDistance = -1f;

    float _startX;

    void Start() {
        _startX = gameObject.transform.position.x;
    }

    void Update() {
        Vector3 pos = gameObject.transform.position;
        pos.x += speed * Time.deltaTime;
        gameObject.transform.position = pos;
        if (maxDriftDistance > 0) {
            float totalDist = Mathf.Abs(_startX - pos.x);         
            if(totalDist > maxDriftDistance){
                Destroy(this);
            }
        }
    }
}
