/*
 * Builds twelve rotating ray children, six clockwise and six counter-clockwise, and keeps them in
 * _sunRays so colors and fades reach every one. Fades tween a single alpha factor with iTween,
 * which calls _UpdateAlphaTween by name on each update. FadeOut destroys this object at the end,
 * and OnDestroy then stops its tweens and destroys the rays.
 */
using UnityEngine;

using System.Collections;

public class SunRays : MonoBehaviour
{
    const int _CLOCKWISE_RAY_AMOUNT         = 6;
    const int _COUNTER_CLOCKWISE_RAY_AMOUNT = 6;
    
    const float _ROTATION_TIME_MIN = 5.0f;
    const float _ROTATION_TIME_MAX = 8.0f;
    
    ArrayList   _sunRays    = null;
    
    Color _topColor = new Color(1.0f,1.0f,1.0f,0);
    /// <summary>
    /// The default gradient is clear white at the top and white at 127/255 alpha at the bottom.
    /// Each ray takes whatever colors are stored when it is created.
    /// </summary>
    Color _bottomColor = new Color(1.0f,1.0f,1.0f,127/255.0f);
    
    // Monobehavior

    void Start()
    {
        // Skips creation if CreateSunRays was already called before Start.
        if(_sunRays == null)
            CreateSunRays();
    }
    
    void OnDestroy()
    {   
        iTween.Stop(gameObject);
        
        _RemoveSunRays();
    }

    // Appearance
    public void CreateSunRays()
    {
        _sunRays    = new ArrayList();
            
        // 360 / 6 gives 60 degrees, so each set sits at 0, 60 … 300. Both sets start on the same
        // angles and differ in direction and rotation time (6 and 12).
        float angle = 360.0f / _CLOCKWISE_RAY_AMOUNT;
        for(int i = 0; i < _CLOCKWISE_RAY_AMOUNT; ++i)
            _CreateSunRay(true, 6.0f, i * angle);
         
        angle = 360.0f / _COUNTER_CLOCKWISE_RAY_AMOUNT;
        for(int i = 0; i < _COUNTER_CLOCKWISE_RAY_AMOUNT; ++i)
            _CreateSunRay(false, 12.0f, i * angle);
    }
    
    private void _CreateSunRay(bool rotateClockwise, float rotationTime, float angle)
    {
        // Each ray is spawned at this position with this object passed as parent. It takes this
        // object's layer and is squashed to half height before its gradient is set up.
        GameObject sunRay           = ResourceManager.Instance.InstantiateByName("SUN_RAY", transform.position, gameObject);
        sunRay.transform.Rotate(new Vector3(0, 0, angle));
        sunRay.GetComponent<RotationTween>().rotateClockwise    = rotateClockwise;
        sunRay.GetComponent<RotationTween>().rotationTime       = rotationTime;
        sunRay.layer                                            = gameObject.layer;
        sunRay.transform.localScale                             = new Vector3(1, 0.5f, 1);
        
        sunRay.GetComponent<SunRayGradient>().Init(1);
        sunRay.GetComponent<SunRayGradient>().SetColors(_topColor, _bottomColor);
        _sunRays.Add(sunRay);
    }
    
    #region API
    
    public void SetColors(Color top, Color bottom)
    {
        _topColor = top;
        _bottomColor = bottom;
        
        // Colors are stored even when no rays exist yet, so a later CreateSunRays uses them.
        if(_sunRays != null)
        {
            foreach(GameObject sunRay in _sunRays)
            {
                sunRay.GetComponent<SunRayGradient>().SetColors(top,bottom);
            }
        }   
    }
    
    private void _RemoveSunRays()
    {
        if(_sunRays != null)
        {
            foreach(GameObject sunRay in _sunRays)
            {
                Destroy(sunRay);
            }
        }
        // Left empty rather than null, so later color and fade calls loop over nothing.
        _sunRays = new ArrayList();
    }
            
    public void FadeIn()
    {
        
        // FadeIn first sets every ray to zero alpha, so the tween from 0 to 0.8 starts without a
        // jump.
        float alphaFactor = 0.0f;
        
        if(_sunRays != null)
        {
            foreach(GameObject sunRay in _sunRays)
            {
                // Destroyed Unity objects compare equal to null, so rays already destroyed are
                // skipped.
                if(sunRay != null)
                {
                    SunRayGradient gradient = sunRay.GetComponent<SunRayGradient>();
                    gradient.SetAlphaFactor(alphaFactor);                    
                }
            }
        }
        
        Hashtable tweenArgs  = new Hashtable();
        tweenArgs.Add("from", alphaFactor);
        tweenArgs.Add("to", 0.8f);
        tweenArgs.Add("time", 0.4f);
        // The update callback is named by string, so renaming _UpdateAlphaTween breaks both fades.
        tweenArgs.Add("onupdate", "_UpdateAlphaTween");
        tweenArgs.Add("onupdatetarget", gameObject);
        tweenArgs.Add("easetype", iTween.EaseType.linear);
        
        iTween.ValueTo(gameObject, tweenArgs);
    }
    
    public void FadeOut()
    {
        Hashtable tweenArgs  = new Hashtable();
        tweenArgs.Add("from", 0.8f);
        tweenArgs.Add("to", 0.0f);
        tweenArgs.Add("time", 0.4f);
        tweenArgs.Add("onupdate", "_UpdateAlphaTween");
        tweenArgs.Add("onupdatetarget", gameObject);
        tweenArgs.Add("oncomplete", "_CompleteFadeOut");
        tweenArgs.Add("oncompletetarget", gameObject);
        tweenArgs.Add("easetype", iTween.EaseType.linear);
        
        iTween.ValueTo(gameObject, tweenArgs);
    }
    
    void _UpdateAlphaTween(float val)
    {
        if(_sunRays != null)
        {
            foreach(GameObject sunRay in _sunRays)
            {
                if(sunRay != null)
                {
                    SunRayGradient gradient = sunRay.GetComponent<SunRayGradient>();
                    gradient.SetAlphaFactor(val);                    
                }
            }
        }
    }
    
    void _CompleteFadeOut()
    {
        // Destroying this object runs OnDestroy, which stops its tweens and destroys every ray.
        Destroy(gameObject);
    }
    #endregion
}
