/*
 * Shows twelve rotating sun rays while the state is "BASK". Each StateEvent.CHANGE into that state
 * spawns a batch under this object, and a change to any other state destroys them. Both directions
 * share an 8-second rotation time.
 */
using UnityEngine;

using System.Collections;

public class SunRaysManager : MonoBehaviour
{
    const int _CLOCKWISE_RAY_AMOUNT         = 6;
    const int _COUNTER_CLOCKWISE_RAY_AMOUNT = 6;
    
    const float _ROTATION_TIME     = 8.0f;
    
    ArrayList   _sunRays    = null;
    
    
    // Monobehavior

    void Start()
    {
        // The list is created before the listener is added, so the handlers always find it.
        _sunRays = new ArrayList();
        
        EventManager.Instance.AddEventListener(StateEvent.CHANGE, _HandleStateChange);
    }
    
    void OnDestroy()
    {   
        if(EventManager.exists)
        {
            EventManager.Instance.RemoveEventListener(StateEvent.CHANGE, _HandleStateChange);
        }
    }

    void _HandleStateChange(BaseEvent evt)
    {
        string newState = (evt as StateEvent).stateName;
        // Each change into "BASK" adds a full batch to the list; any other state clears whatever
        // is there.
        if(newState == "BASK")
        {
            _CreateSunRays();
        }
        else
        {
            _RemoveSunRays();
        }
    }
    
    // Appearance
    private void _CreateSunRays()
    {
        float angle = 360.0f / _CLOCKWISE_RAY_AMOUNT;
        for(int i = 0; i < _CLOCKWISE_RAY_AMOUNT; ++i)
        {
            GameObject sunRay           = ResourceManager.Instance.InstantiateByName("SUN_RAY", transform.position, gameObject);
            sunRay.transform.Rotate(new Vector3(0, 0, angle * i));
            sunRay.GetComponent<RotationTween>().rotateClockwise    = true;
            sunRay.GetComponent<RotationTween>().rotationTime       = _ROTATION_TIME;
            
            _sunRays.Add(sunRay);
        }
            
        angle = 360.0f / _COUNTER_CLOCKWISE_RAY_AMOUNT;
        for(int i = 0; i < _COUNTER_CLOCKWISE_RAY_AMOUNT; ++i)
        {
            GameObject sunRay           = ResourceManager.Instance.InstantiateByName("SUN_RAY", transform.position, gameObject);
            // Counter-clockwise rays are offset by half a step: with 60-degree steps they start at
            // 30, 90 … 330, between the clockwise ones.
            sunRay.transform.Rotate(new Vector3(0, 0, angle * i + angle * 0.5f));
            sunRay.GetComponent<RotationTween>().rotateClockwise    = false;
            sunRay.GetComponent<RotationTween>().rotationTime       = _ROTATION_TIME;
            
            _sunRays.Add(sunRay);
        }
    }
    
    
    
    private void _RemoveSunRays()
    {
        foreach(GameObject sunRay in _sunRays)
        {
            Destroy(sunRay);
        }
        
        // Replaced with a fresh list so the next batch starts empty.
        _sunRays = new ArrayList();
    }
}
