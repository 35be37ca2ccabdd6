/*
 * Plays a large white flash that fades out and then removes itself. Start puts the quad at local z
 * -6 and scales it to 900 by 1200, then has iTween drive a value from 1 to 0 over 0.7 seconds.
 * Each update writes that value as the alpha of every vertex color. On completion the GameObject
 * is destroyed, and OnDestroy stops any tween still running on it.
 */
using UnityEngine;
using System.Collections;

public class CameraFlash: MonoBehaviour {

    private Material _material;

    void Start() {
        Vector3 vec = transform.localPosition;
        vec.z = -6.0f;
        transform.localPosition = vec;
        transform.localScale = new Vector3(900f, 1200f, 0);
        _material =  gameObject.renderer.material;
        _material.color = Color.white;

        Hashtable hash = new Hashtable();
        hash.Add("from", 1);
        hash.Add("to", 0);
        hash.Add("time", 0.7f);
        hash.Add("onupdatetarget", this.gameObject);
        hash.Add("onupdate", "_CameraFlashUpdateCallBack");
        hash.Add("oncompletetarget", this.gameObject);
        hash.Add("oncomplete", "_CameraFlashCompleteCallBack");        
        iTween.ValueTo(this.gameObject, hash);
    }

 
    public void OnDestroy(){
        iTween.Stop(this.gameObject);
    }



    private void _CameraFlashUpdateCallBack(float newValue) {        
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector2[] uvs = mesh.uv;
        // One color per UV entry, so the color array has the same length as the mesh's UV array.
        Color[] colors = new Color[uvs.Length];   
        Color color = Color.white;
        color.a = newValue;
        for(int i=0;i< uvs.Length;i++)
        {   
                colors[i] = color;
        }                
        mesh.colors = colors;   
    }

    private void _CameraFlashCompleteCallBack() {
        Destroy(this.gameObject);
    }
    
}
