/*
 * Moves this star from its current position to where the target appears under this object's layer
 * camera, then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class ExtraWidthStarAnime : MonoBehaviour {

    GameObject target = null;
    Camera targetCamera = null;

	public void PlayWithDelay(float delay, GameObject target, Camera targetCamera)
    {
        // With no target there is nowhere to fly, so the star is destroyed at once.
        if(target == null)
        {
            Destroy(gameObject);
            return;
        }
        
        this.target = target;
        this.targetCamera = targetCamera;
        
        Camera cameraForLayer = NGUITools.FindCameraForLayer(gameObject.layer);
        Vector3 pos = _SwithPosBetweenCameras(target.transform.position, targetCamera, cameraForLayer);
        
        Hashtable args = new Hashtable();
        args.Add("x", pos.x);
        // Aims 2 units above the converted point, starts after the given delay, and takes one
        // second with an accelerating ease.
        args.Add("y", pos.y + 2f);
        args.Add("delay", delay);
        args.Add("time", 1f);
        args.Add("easetype", iTween.EaseType.easeInExpo);
        args.Add("oncompletetarget", gameObject);
        args.Add("oncomplete", "_OnComplete");

        iTween.MoveTo(gameObject, args);
    }
    
    void OnDrawGizmos()
    {

    }

    void _OnComplete()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Maps a world point to screen space through one camera and back to world space through the
    /// other. If either camera is null it returns the origin, so the star flies to about (0, 2).
    /// </summary>
    Vector3 _SwithPosBetweenCameras(Vector3 pos, Camera from, Camera to)
    {
        if (from != null && to != null)
        {
            Vector3 scPos = from.WorldToScreenPoint(pos);
            return to.ScreenToWorldPoint(scPos);
        }

        return Vector3.zero;
    }
}
